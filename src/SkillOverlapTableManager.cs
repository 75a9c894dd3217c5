/*
 * Loads the skill overlap table for the current language and falls back to English when that
 * language's table cannot be loaded. The loaded instance subscribes OnUnload to OnUpdateLanguage,
 * so a language change drops the table and loads the new language's table. Lookups match a group
 * and level together, a group alone, an array position, or a field compared as text. The rows can
 * be cached in ES2 under a name that includes the language.
 */
using UnityEngine;

//스킬 중첩
public class SkillOverlapTableManager : ScriptableObject
{
	private	static	SkillOverlapTableManager	_instance;
	
	[SerializeField] private SkillOverlapTable[]	_data = new SkillOverlapTable[0];
	public SkillOverlapTable[] data	{ get { return _data; } }

	/// <summary>
	/// Both groupId and equipLevel must match; the first such row is returned, or null.
	/// </summary>
	internal static SkillOverlapTable GetData(int skillGroupId, int level)
	{
        foreach(SkillOverlapTable skillOverlapTable in instance.data)
		{
			if(skillOverlapTable.groupId == skillGroupId && skillOverlapTable.equipLevel == level)
                return skillOverlapTable;
		}
		
		return null;
	}

	public static SkillOverlapTableManager instance
	{
		get
		{
			return LoadInstance();
		}
	}
	
	private static SkillOverlapTableManager LoadInstance()
	{
		if(_instance == null)
		{
			_instance = CreateInstanceWithLanguage(GameConfig.instance.language);
			
			// If the English load also fails, _instance stays null, no handler is subscribed, and
			// the next access retries both loads.
			if(_instance == null) // 만약에 로딩할수 있는 언어에서 못찾았을 경우 영어로서 로딩을 시도
				_instance = CreateInstanceWithLanguage(VALRITOLanguage.English);
			
			if(_instance != null)
				EventGenerator.instance.OnUpdateLanguage += _instance.OnUnload;
		}
		
		return _instance;	
	}
	
	private static SkillOverlapTableManager CreateInstanceWithLanguage(VALRITOLanguage language)
	{
		// A language whose byte value is 0 uses the bare name. Any other value appends the enum
		// member's name, so a non-zero member X gives "skilloverlaptableX".
		string tableName = (byte)language == 0 ? "skilloverlaptable" : "skilloverlaptable" + language;

		string	path = ResourceManager.GetAssetBundlePath("/Resources/datatable", tableName);	
		return ResourceManager.LoadResourceFromAssetBundle<SkillOverlapTableManager>(path, tableName);	
	}
	
	/// <summary>
	/// Matches groupId only, so it returns the first row of the group whatever its level.
	/// </summary>
	public static SkillOverlapTable GetData(int id)
	{
		foreach(SkillOverlapTable data in instance.data)
		{
			if(data.groupId == id)
				return data;	
		}
		
		return null;	
	}
	
	public static SkillOverlapTable GetDataAtIndex(int index)
	{
		if(0 <= index && index < instance.data.Length)
			return instance.data[index];
		
		return null;	
	}
	
	public static SkillOverlapTable GetDataWithValue(int fieldNo, object value)
	{
		foreach(SkillOverlapTable data in instance.data)
		{
			if(data.GetValueAtIndex(fieldNo).ToString() == value.ToString())
				return data;	
		}
		
		return null;
	}
	
	public static int GetIndexWithValue(int fieldNo, object value)
	{
		for(int i = 0; i < instance.data.Length; i ++)
		{
			if(instance.data[i] == null)
				continue;
				
			if(instance.data[i].GetValueAtIndex(fieldNo).ToString() == value.ToString())
				return i;	
		}
		
		return -1;	
	}
	
	// 언어가 바뀐 상황에서 기존 언어에 대한 메모리를 해제해주어야 다음 시트를 로딩할 시 중복 로딩 방지 됨
	private void OnUnload()
	{
		// The handler must be removed and _instance cleared before LoadInstance runs. Otherwise
		// LoadInstance would return the old table, and the old handler would keep firing.
		if(_instance != null)
		{
			EventGenerator.instance.OnUpdateLanguage -= _instance.OnUnload;
			_instance = null;
			Resources.UnloadUnusedAssets();
		}
		
		// Reloading also subscribes the new instance's OnUnload, which keeps the cycle going for
		// the next language change.
		LoadInstance(); // 새로운 데이터를 로딩
	}

	#region	[]	Cache

	public void SaveDataCache()
	{
		string	ownerJosn	= UtilFunc.JsonSerialize(this._data);
		string	cacheFileName	= GetCacheFileName();
		ES2.Save(ownerJosn, cacheFileName);
	}

	public void LoadDataCache()
	{
		string	cacheFileName	= GetCacheFileName();
		
		if(ES2.Exists(cacheFileName) == false)
			return;

		string	cacheJson		= ES2.Load<string>(cacheFileName);

		this._data = UtilFunc.JsonDeserialize<SkillOverlapTable[]>(cacheJson);
	}

	public bool IsHaveDataCache()
	{
		string	cacheFileName	= GetCacheFileName();
		return ES2.Exists(cacheFileName);
	}
	
	private string GetCacheFileName()
	{
		string	cacheFileName	= string.Format("SkillOverlapTable{0}", GameConfig.instance.language.ToString());
		return cacheFileName;
	}

	#endregion
}
