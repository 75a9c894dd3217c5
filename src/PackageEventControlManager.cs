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
		_data = ServerTableCache.NonNullRows(rows);
	}

	#region A CacheSystem
	public void SaveDataCache()
	{
		ServerTableCache.Save("PackageEventControl", _data);
	}

	public void LoadDataCache()
	{
		ShopPackageControlInfo[] saved = ServerTableCache.Load<ShopPackageControlInfo>("PackageEventControl");
		if (saved != null)
		{
			_data = saved;
		}
	}
	#endregion
}
