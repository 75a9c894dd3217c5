using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The contents shops' products (honor, event coin and guild shops), as the server sends them, kept in a cache between sessions.
/// </summary>
public class ShopContentsDataManager : ScriptableObject
{
	static ShopContentsDataManager _instance;

	[SerializeField]
	private ShopContentsData[] _data = new ShopContentsData[0];

	public ShopContentsData[] data { get { return _data; } }

	/// <summary>
	/// The table shipped in the datatable bundle, or an empty one until the server sends it.
	/// </summary>
	public static ShopContentsDataManager instance
	{
		get
		{
			if (_instance == null)
			{
				string bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "shopcontentsdata", false);
				_instance = ResourceManager.LoadResourceFromAssetBundle<ShopContentsDataManager>(bundlePath, "shopcontentsdata", false);
				if (_instance == null)
				{
					_instance = ScriptableObject.CreateInstance<ShopContentsDataManager>();
				}
			}
			return _instance;
		}
	}

	/// <summary>
	/// The product with the shop id; null if there is none.
	/// </summary>
	public static ShopContentsData GetData(int shopId)
	{
		foreach (ShopContentsData row in instance.data)
		{
			if (row != null && row.shopId == shopId)
			{
				return row;
			}
		}
		return null;
	}

	/// <summary>
	/// Takes the rows the server sent (GET_SHOP_LIST); a missing list leaves the table empty.
	/// </summary>
	public void SetShopContentsData(List<ShopContentsData> rows)
	{
		List<ShopContentsData> data = new List<ShopContentsData>();
		if (rows != null)
		{
			foreach (ShopContentsData row in rows)
			{
				if (row != null)
				{
					data.Add(row);
				}
			}
		}
		_data = data.ToArray();
	}

	#region A CacheSystem
	public void SaveDataCache()
	{
		ES2.Save(UtilFunc.JsonSerialize(_data), GetCacheFileName());
	}

	/// <summary>
	/// Loads the table saved by SaveDataCache; without a saved one the table stays as it is.
	/// </summary>
	public void LoadDataCache()
	{
		string cacheFileName = GetCacheFileName();
		if (ES2.Exists(cacheFileName) == false)
		{
			return;
		}
		ShopContentsData[] saved = UtilFunc.JsonDeserialize<ShopContentsData[]>(ES2.Load<string>(cacheFileName));
		if (saved != null)
		{
			_data = saved;
		}
	}

	string GetCacheFileName()
	{
		// Each language keeps its own copy: the rows carry their texts.
		return string.Format("ShopContentsData{0}", GameConfig.instance.language.ToString());
	}
	#endregion
}
