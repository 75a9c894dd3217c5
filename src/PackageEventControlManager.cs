using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The package sale controls (ShopPackageControlInfo rows), as the server sends them, kept in a cache between sessions.
/// </summary>
public class PackageEventControlManager : ScriptableObject
{
	static PackageEventControlManager _instance;

	[SerializeField]
	private ShopPackageControlInfo[] _data = new ShopPackageControlInfo[0];

	/// <summary>
	/// The table shipped in the datatable bundle, or an empty one until the server sends it.
	/// </summary>
	public static PackageEventControlManager instance
	{
		get
		{
			if (_instance == null)
			{
				string bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "packageeventcontrol", false);
				_instance = ResourceManager.LoadResourceFromAssetBundle<PackageEventControlManager>(bundlePath, "packageeventcontrol", false);
				if (_instance == null)
				{
					_instance = ScriptableObject.CreateInstance<PackageEventControlManager>();
				}
			}
			return _instance;
		}
	}

	/// <summary>
	/// Takes the rows the server sent (GET_SHOP_LIST); a missing list leaves the table empty.
	/// </summary>
	public void SetPackageEventControlData(List<ShopPackageControlInfo> rows)
	{
		List<ShopPackageControlInfo> data = new List<ShopPackageControlInfo>();
		if (rows != null)
		{
			foreach (ShopPackageControlInfo row in rows)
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
		ShopPackageControlInfo[] saved = UtilFunc.JsonDeserialize<ShopPackageControlInfo[]>(ES2.Load<string>(cacheFileName));
		if (saved != null)
		{
			_data = saved;
		}
	}

	string GetCacheFileName()
	{
		// Each language keeps its own copy: the rows carry their texts.
		return string.Format("PackageEventControl{0}", GameConfig.instance.language.ToString());
	}
	#endregion
}
