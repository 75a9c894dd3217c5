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
		_data = System.Array.ConvertAll(ServerTableCache.NonNullRows(rows), row => new PackagePopUpTable(row));
	}

	#region A CacheSystem
	public void SaveDataCache()
	{
		ServerTableCache.Save("PackagePopUpTable", _data);
	}

	public void LoadDataCache()
	{
		PackagePopUpTable[] saved = ServerTableCache.Load<PackagePopUpTable>("PackagePopUpTable");
		if (saved != null)
		{
			_data = saved;
		}
	}
	#endregion
}
