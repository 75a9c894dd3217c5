/*
 * Loads the job wheel table from its asset bundle on first access and caches it in a static field.
 * There is no language variant, and nothing in this class clears the cache. GetDataAtIndex returns
 * null for an out-of-range index.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The job wheel table ("creaturetype"), read by row index.
/// </summary>
public class CreatureTypeManager : ScriptableObject
{
	static CreatureTypeManager _instance;

	[SerializeField]
	private CreatureTypeData[] _data = new CreatureTypeData[] { };

	public CreatureTypeData[] data { get { return _data; } }

	public static CreatureTypeManager instance { get { return LoadInstance(); } }

	private static CreatureTypeManager LoadInstance()
	{
		if (_instance == null)
		{
			string assetBundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "creaturetype", false);
			// A load that gives null leaves _instance null, so the next access tries again.
			_instance = ResourceManager.LoadResourceFromAssetBundle<CreatureTypeManager>(assetBundlePath, "creaturetype", false);
		}
		return _instance;
	}

	public static CreatureTypeData GetDataAtIndex(int index)
	{
		if (index >= 0 && index < instance.data.Length)
			return instance.data[index];
		return null;
	}
}
