using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The route table ("routedata"): which dungeon leads to which, region by region.
/// </summary>
public class RouteDataManager : ScriptableObject
{
	static RouteDataManager _instance;

	[SerializeField]
	private RouteData[] _data = new RouteData[] { };

	public RouteData[] data { get { return _data; } }

	public static RouteDataManager instance { get { return LoadInstance(); } }

	private static RouteDataManager LoadInstance()
	{
		if (_instance == null)
		{
			string assetBundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "routedata", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<RouteDataManager>(assetBundlePath, "routedata", false);
		}
		return _instance;
	}

	public static RouteData GetData(int id)
	{
		foreach (RouteData data in instance.data)
		{
			if (data.dgId == id)
				return data;
		}
		return null;
	}

	public static RouteData GetRouteAtDungeonId(int dungeonId)
	{
		return GetData(dungeonId);
	}

	/// <summary>
	/// The route steps of a region in table order (the first one is the region's entry); empty when
	/// the region has none.
	/// </summary>
	public static List<RouteData> GetRoutesInRegion(int regionId)
	{
		List<RouteData> routes = new List<RouteData>();
		foreach (RouteData data in instance.data)
		{
			if (data.regionId == regionId)
				routes.Add(data);
		}
		return routes;
	}
}
