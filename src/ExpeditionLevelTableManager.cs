/*
 * Keeps the expedition level rows in one ScriptableObject, loaded through ResourceManager on the
 * first read of instance and then cached in a static field; ExpeditionManager takes the last row
 * in data whose level matches the lord's.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExpeditionLevelTableManager : ScriptableObject
{
	static ExpeditionLevelTableManager _instance;

	[SerializeField]
	private ExpeditionLevelTable[] _data = new ExpeditionLevelTable[] { };

	public ExpeditionLevelTable[] data { get { return _data; } }

	public static ExpeditionLevelTableManager instance { get { return LoadInstance(); } }

	private static ExpeditionLevelTableManager LoadInstance()
	{
		if (_instance == null)
		{
			string assetBundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "expeditionleveltable", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<ExpeditionLevelTableManager>(assetBundlePath, "expeditionleveltable", false);
		}
		return _instance;
	}
}
