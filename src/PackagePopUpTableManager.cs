using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The package popups (PackagePopUpTable rows): which package group each shows, where and how often, and its art; from the server, kept in a cache between sessions.
/// </summary>
public class PackagePopUpTableManager : ScriptableObject
{
	static PackagePopUpTableManager _instance;

	[SerializeField]
	private PackagePopUpTable[] _data = new PackagePopUpTable[0];

	public PackagePopUpTable[] data { get { return _data; } }

	/// <summary>
	/// The table shipped in the datatable bundle, or an empty one until the server sends it.
	/// </summary>
	public static PackagePopUpTableManager instance
	{
		get
		{
			if (_instance == null)
			{
				string bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "packagepopuptable", false);
				_instance = ResourceManager.LoadResourceFromAssetBundle<PackagePopUpTableManager>(bundlePath, "packagepopuptable", false);
				if (_instance == null)
				{
					_instance = ScriptableObject.CreateInstance<PackagePopUpTableManager>();
				}
			}
			return _instance;
		}
	}

	/// <summary>
	/// The popup of a package group; null if there is none.
	/// </summary>
	public static PackagePopUpTable GetData(int packageGroupId)
	{
		foreach (PackagePopUpTable row in instance.data)
		{
			if (row != null && row.packageGroupId == packageGroupId)
			{
				return row;
			}
		}
		return null;
	}

	/// <summary>
	/// The popup with the popup id; null if there is none.
	/// </summary>
	public static PackagePopUpTable GetDataWithPopupId(int popupId)
	{
		foreach (PackagePopUpTable row in instance.data)
		{
			if (row != null && row.popupId == popupId)
			{
				return row;
			}
		}
		return null;
	}

	/// <summary>
	/// Takes the rows the server sent (GET_SHOP_LIST); a missing list leaves the table empty.
	/// </summary>
	public void SetPackagePopupData(List<ShopPackagePopupInfo> rows)
	{
		List<PackagePopUpTable> data = new List<PackagePopUpTable>();
		if (rows != null)
		{
			foreach (ShopPackagePopupInfo row in rows)
			{
				if (row != null)
				{
					data.Add(new PackagePopUpTable(row));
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
		PackagePopUpTable[] saved = UtilFunc.JsonDeserialize<PackagePopUpTable[]>(ES2.Load<string>(cacheFileName));
		if (saved != null)
		{
			_data = saved;
		}
	}

	string GetCacheFileName()
	{
		// Each language keeps its own copy: the rows carry their texts.
		return string.Format("PackagePopUpTable{0}", GameConfig.instance.language.ToString());
	}
	#endregion
}
