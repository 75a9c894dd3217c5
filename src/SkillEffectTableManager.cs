/*
 * Loads the skill effect table from its asset bundle on first use and keeps it in a static field
 * that every later access returns. GetEffectsOfSkill scans all rows and collects those of one
 * skill, in table order.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The skill effect table ("skilleffecttable"), looked up by effect id or by the skill the effects
/// belong to.
/// </summary>
public class SkillEffectTableManager : ScriptableObject
{
	static SkillEffectTableManager _instance;

	[SerializeField]
	private SkillEffectTable[] _data = new SkillEffectTable[] { };

	public SkillEffectTable[] data { get { return _data; } }

	public static SkillEffectTableManager instance { get { return LoadInstance(); } }

	private static SkillEffectTableManager LoadInstance()
	{
		// The check runs on every access, so a load that gave null is tried again next time.
		if (_instance == null)
		{
			string assetBundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "skilleffecttable", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<SkillEffectTableManager>(assetBundlePath, "skilleffecttable", false);
		}
		return _instance;
	}

	/// <summary>
	/// Builds a new array on each call; it is empty when no row has this skill id.
	/// </summary>
	public static SkillEffectTable[] GetEffectsOfSkill(int skillId)
	{
		List<SkillEffectTable> effects = new List<SkillEffectTable>();
		foreach (SkillEffectTable data in instance.data)
		{
			if (data.skillId == skillId)
				effects.Add(data);
		}
		return effects.ToArray();
	}
}
