using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The packages' contents (ShopPackageInfo rows: a package, a product in it and how many), as the server sends them, kept in a cache between sessions.
/// </summary>
public class PackageDataManager : ScriptableObject
{
	static PackageDataManager _instance;

	[SerializeField]
	private ShopPackageInfo[] _data = new ShopPackageInfo[0];

	public ShopPackageInfo[] data { get { return _data; } }

	public static PackageDataManager instance
	{
		get
		{
			if (_instance == null)
			{
				string bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "packagedata", false);
				_instance = ResourceManager.LoadResourceFromAssetBundle<PackageDataManager>(bundlePath, "packagedata", false);
				if (_instance == null)
				{
					_instance = ScriptableObject.CreateInstance<PackageDataManager>();
				}
			}
			return _instance;
		}
	}

	public static PackageProductData GetPackageProductData(ShopData packageShopData)
	{
		if (packageShopData == null || packageShopData.packageId <= 0)
		{
			return null;
		}

		PackageProductData product = new PackageProductData(packageShopData);
		foreach (ShopPackageInfo row in instance.data)
		{
			if (row == null || row.package_id != packageShopData.packageId)
			{
				continue;
			}
			ShopData item = ShopDataManager.GetData(DataFunc.ConvertHexU32(row.shop_code));
			if (item != null)
			{
				product.AddItem(item, row.item_count, row.bonus_count);
			}
		}
		return product;
	}

	/// <summary>
	/// Takes the rows the server sent (GET_SHOP_LIST); a missing list leaves the table empty.
	/// </summary>
	public void SetPackageData(List<ShopPackageInfo> rows)
	{
		_data = ServerTableCache.NonNullRows(rows);
	}

	#region A CacheSystem
	public void SaveDataCache()
	{
		ServerTableCache.Save("PackageData", _data);
	}

	public void LoadDataCache()
	{
		ShopPackageInfo[] saved = ServerTableCache.Load<ShopPackageInfo>("PackageData");
		if (saved != null)
		{
			_data = saved;
		}
	}
	#endregion
}
