/*
 * Loads the guild skill data table from the "guildskilldata" asset bundle into a static field on
 * first use. It finds rows by effect id, by position, or by a column's printed value. A
 * language-keyed JSON cache, saved through ES2, can replace the loaded rows.
 */
using UnityEngine;

public class GuildSkillDataManager : ScriptableObject
{
	static GuildSkillDataManager _instance;

	[SerializeField]
	private GuildSkillData[] _data	= new GuildSkillData[0];

	public GuildSkillData[] data { get { return _data; } }
	
	public static GuildSkillDataManager instance { get {
		return LoadInstance();
	}}
	
	/// <summary>
	/// 인스턴스를 가져옵니다 (BundleScriptableObject)
	/// 다 사용한 후 Resources.UnloadUnusedAssets() 를 호출해 주셔야 메모리 해제가 됩니다.
	/// </summary>
	private static GuildSkillDataManager LoadInstance()
	{
		if (_instance == null)
		{
			string bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "guildskilldata", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<GuildSkillDataManager>(bundlePath, "guildskilldata", false);
		}
		
		return _instance;
	}

	/// <summary>
	/// A linear scan that returns the first row whose guildSkillEffectId equals id. With duplicate
	/// ids the earlier row wins, and an id that is not present gives null.
	/// </summary>
	public static GuildSkillData GetData(int id)
	{
		foreach(var kv in instance.data)
		{
			if (kv.guildSkillEffectId == id)
				return kv;
		}
		
		return null;
	}
	
	public static GuildSkillData GetDataAtIndex(int index)
	{
		if (index >= 0 && index < instance.data.Length)
			return instance.data[index];
		return null;
	}
	
	public static GuildSkillData GetDataWithValue(int fieldNo, object value)
	{
		foreach (var data in instance.data)
		{
			object temp = data.GetValueAtIndex(fieldNo);
			// Example: fieldNo GuildSkillData.iValue01 with value 2f compares "2" against each
			// row's value01 text.
			if (temp.ToString() == value.ToString())
				return data;
		}
		return null;
	}

	public static int GetIndexWithValue(int fieldNo, object value)
	{
		var data = instance.data;
		for (int i = 0; i < data.Length; ++i)
		{
			if(data[i] == null)
			{
				continue;
			}

			object temp = data[i].GetValueAtIndex(fieldNo);
			if (temp.ToString() == value.ToString())
				return i;
		}
		return -1;
	}
	
	#region A CacheSystem

	/// <summary>
	/// Saves whatever _data currently holds, including rows that came from an earlier
	/// LoadDataCache.
	/// </summary>
	public void SaveDataCache()
	{
		string jsonText = UtilFunc.JsonSerialize(_data);
		
		string cacheFileName	= GetCacheFileName();
		ES2.Save(jsonText, cacheFileName);
	}

	public void LoadDataCache()
	{
		string cacheFileName	= GetCacheFileName();
		if(ES2.Exists(cacheFileName) == false)
		{
			return;
		}
		
		string jsonText = ES2.Load<string>(cacheFileName);

		_data = UtilFunc.JsonDeserialize<GuildSkillData[]>(jsonText);
	}

	public bool IsHaveDataCache()
	{
		string cacheFileName	= GetCacheFileName();
		return ES2.Exists(cacheFileName);
	}

	string GetCacheFileName()
	{
		// For example, the English language gives the file name "GuildSkillDataEnglish".
		string cacheFileName	= string.Format("GuildSkillData{0}", GameConfig.instance.language.ToString());
		return cacheFileName;
	}

	#endregion
}
