/*
 * Holds the contents shops' rows as one array. The instance comes from the datatable asset bundle
 * on first use, or is a new empty instance when the bundle yields none. SetShopContentsData
 * replaces the array with the server's rows. SaveDataCache and LoadDataCache write and read the
 * array through ServerTableCache under one key, so a later session starts from the last rows
 * received.
 */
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
	/// A linear scan in array order that skips null rows; with duplicate shop ids the first row
	/// wins, and an unknown id gives null.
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

	public void SetShopContentsData(List<ShopContentsData> rows)
	{
		_data = ServerTableCache.NonNullRows(rows);
	}

	#region A CacheSystem
	public void SaveDataCache()
	{
		ServerTableCache.Save("ShopContentsData", _data);
	}

	public void LoadDataCache()
	{
		ShopContentsData[] saved = ServerTableCache.Load<ShopContentsData>("ShopContentsData");
		// A load that yields null keeps the rows already held.
		if (saved != null)
		{
			_data = saved;
		}
	}
	#endregion
}
