/*
 * Holds the shop's rows as one array. The instance is the datatable asset bundle's table on first
 * use, or a new empty instance when the bundle yields none. SetShopData replaces the array with
 * the server's rows. SaveDataCache and LoadDataCache write and read the array through
 * ServerTableCache under one key, so a later session starts from the last table received.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The shop's products (ShopData rows): the shipped table, replaced by the server's when it sends a newer one, and kept in a cache between sessions.
/// </summary>
public class ShopDataManager : ScriptableObject
{
	static ShopDataManager _instance;

	[SerializeField]
	private ShopData[] _data = new ShopData[0];

	public ShopData[] data { get { return _data; } }

	public static ShopDataManager instance
	{
		get
		{
			if (_instance == null)
			{
				string bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "shopdata", false);
				_instance = ResourceManager.LoadResourceFromAssetBundle<ShopDataManager>(bundlePath, "shopdata", false);
				if (_instance == null)
				{
					_instance = ScriptableObject.CreateInstance<ShopDataManager>();
				}
			}
			return _instance;
		}
	}

	/// <summary>
	/// A linear scan in array order that skips null rows; with duplicate shop ids the first row
	/// wins.
	/// </summary>
	public static ShopData GetData(int shopId)
	{
		foreach (ShopData row in instance.data)
		{
			if (row != null && row.shopId == shopId)
			{
				return row;
			}
		}
		return null;
	}

	public static List<ShopData> GetDatasWithCategory(int category)
	{
		// A new list on each call, in table order, so callers may change it without touching the
		// table; it is empty when no row matches.
		List<ShopData> result = new List<ShopData>();
		foreach (ShopData row in instance.data)
		{
			if (row != null && row.category == category)
			{
				result.Add(row);
			}
		}
		return result;
	}

	public void SetShopData(List<ShopData> rows)
	{
		_data = ServerTableCache.NonNullRows(rows);
	}

	#region A CacheSystem
	public void SaveDataCache()
	{
		ServerTableCache.Save("ShopData", _data);
	}

	public void LoadDataCache()
	{
		ShopData[] saved = ServerTableCache.Load<ShopData>("ShopData");
		// A load that yields null keeps the table already held.
		if (saved != null)
		{
			_data = saved;
		}
	}
	#endregion
}
