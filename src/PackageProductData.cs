/*
 * Holds what a package product contains and groups those products under a popup. AddItem merges
 * repeated calls for the same ShopData into one CountInfo, and the two totals are summed again
 * from those entries each time they are read. PackageSaleData only carries the popup id and a list
 * that its builder fills through productDatas.
 */
using System.Collections.Generic;

/// <summary>
/// A package product and what it holds: each product in it (a ShopData) with its count and bonus,
/// in the order of the package table.
/// </summary>
public class PackageProductData
{
	public class CountInfo
	{
		public int itemCount;
		public int bonusCount;
	}

	private readonly ShopData _packageShopData;
	private readonly Dictionary<ShopData, CountInfo> _itemShopDataDic = new Dictionary<ShopData, CountInfo>();

	public PackageProductData(ShopData packageShopData)
	{
		_packageShopData = packageShopData;
	}

	public ShopData packageShopData { get { return _packageShopData; } }

	public Dictionary<ShopData, CountInfo> itemShopDataDic { get { return _itemShopDataDic; } }

	/// <summary>
	/// Summed again on each read over every entry, so it counts all AddItem calls so far; 0 when
	/// nothing was added.
	/// </summary>
	public int mainItemCount
	{
		get
		{
			int count = 0;
			foreach (CountInfo info in _itemShopDataDic.Values)
			{
				count += info.itemCount;
			}
			return count;
		}
	}

	public int subItemCount
	{
		get
		{
			int count = 0;
			foreach (CountInfo info in _itemShopDataDic.Values)
			{
				count += info.bonusCount;
			}
			return count;
		}
	}

	/// <summary>
	/// Calls for the same ShopData add onto one entry: (A, 2, 1) then (A, 3, 0) leaves A at 5 items
	/// and 1 bonus.
	/// </summary>
	public void AddItem(ShopData itemShopData, int itemCount, int bonusCount)
	{
		CountInfo info;
		if (_itemShopDataDic.TryGetValue(itemShopData, out info) == false)
		{
			info = new CountInfo();
			_itemShopDataDic.Add(itemShopData, info);
		}
		info.itemCount += itemCount;
		info.bonusCount += bonusCount;
	}
}

public class PackageSaleData
{
	private readonly int _popupId;
	private readonly List<PackageProductData> _productDatas = new List<PackageProductData>();

	public PackageSaleData(int popupId)
	{
		_popupId = popupId;
	}

	public int popupId { get { return _popupId; } }

	public List<PackageProductData> productDatas { get { return _productDatas; } }
}
