/*
 * Keeps the expedition region rows in one ScriptableObject, loaded through ResourceManager on the
 * first read of instance and then cached; GetData looks a region's row up from them.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExpeditionRewardManager : ScriptableObject
{
	static ExpeditionRewardManager _instance;

	[SerializeField]
	private ExpeditionReward[] _data = new ExpeditionReward[] { };

	public ExpeditionReward[] data { get { return _data; } }

	public static ExpeditionRewardManager instance { get { return LoadInstance(); } }

	private static ExpeditionRewardManager LoadInstance()
	{
		if (_instance == null)
		{
			string assetBundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "expeditionreward", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<ExpeditionRewardManager>(assetBundlePath, "expeditionreward", false);
		}
		return _instance;
	}

	/// <summary>
	/// Scans the rows in order and returns the first whose regionId matches, or null when none
	/// does; since it reads instance, the first call also loads the table.
	/// </summary>
	public static ExpeditionReward GetData(int id)
	{
		foreach (ExpeditionReward data in instance.data)
		{
			if (data.regionId == id)
				return data;
		}
		return null;
	}
}
