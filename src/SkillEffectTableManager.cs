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

	/// <summary>
	/// Lazy load on first access; a failed load leaves _instance null and is retried on the next call.
	/// </summary>
	private static SkillEffectTableManager LoadInstance()
	{
		if (_instance == null)
		{
			string assetBundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "skilleffecttable", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<SkillEffectTableManager>(assetBundlePath, "skilleffecttable", false);
		}
		return _instance;
	}

	public static SkillEffectTable GetData(int id)
	{
		foreach (SkillEffectTable data in instance.data)
		{
			if (data.skillEffectId == id)
				return data;
		}
		return null;
	}

	public static SkillEffectTable GetDataAtIndex(int index)
	{
		if (index >= 0 && index < instance.data.Length)
			return instance.data[index];
		return null;
	}

	/// <summary>
	/// Compares by ToString, so 3 and "3" match; the first match, or null.
	/// </summary>
	public static SkillEffectTable GetDataWithValue(int fieldNo, object value)
	{
		foreach (SkillEffectTable data in instance.data)
		{
			object fieldObject = data.GetValueAtIndex(fieldNo);
			if (fieldObject != null && fieldObject.ToString() == value.ToString())
				return data;
		}
		return null;
	}

	/// <summary>
	/// The effects of a skill, in table order.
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

	// Cache
	public void SaveDataCache()
	{
		ES2.Save(UtilFunc.JsonSerialize(_data), GetCacheFileName());
	}

	/// <summary>
	/// A missing cache file leaves the rows as loaded from the table.
	/// </summary>
	public void LoadDataCache()
	{
		string fileName = GetCacheFileName();
		if (ES2.Exists(fileName) == false)
			return;
		_data = UtilFunc.JsonDeserialize<SkillEffectTable[]>(ES2.Load<string>(fileName));
	}

	public bool IsHaveDataCache()
	{
		return ES2.Exists(GetCacheFileName());
	}

	/// <summary>
	/// One cache file per language.
	/// </summary>
	private string GetCacheFileName()
	{
		return string.Format("SkillEffectTable{0}", GameConfig.instance.language.ToString());
	}
}
