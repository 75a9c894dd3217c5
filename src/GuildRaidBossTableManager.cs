/*
 * Holds the guild raid boss table and loads it lazily from the "datatable" asset bundle the first
 * time instance is read. A row can be found by its monster id, by its spawn group id, by array
 * position, or by any field compared as text. In each lookup the first matching row wins, and null
 * or -1 means no match. The row array can be written to and read back from an ES2 cache entry
 * whose name includes the current language.
 */
using UnityEngine;

//길드 레이드 보스 타입
public class GuildRaidBossTableManager : ScriptableObject
{
	private	static GuildRaidBossTableManager	_instance;
	
	[SerializeField] private GuildRaidBossTable[]	_data = new GuildRaidBossTable[0];
	public GuildRaidBossTable[] data	{ get { return _data; } }
	
	/// <summary>
	/// Compares creatureID against monsterId and returns the first matching row, or null.
	/// </summary>
	public static GuildRaidBossTable GetDataWithCreatureID(int creatureID)
	{
		foreach(GuildRaidBossTable curTable in instance.data)
		{
			if(curTable.monsterId == creatureID)
				return curTable;
		}
		
		return null;
	}
	
	public static GuildRaidBossTableManager instance
	{
		get
		{
			return LoadInstance();
		}
	}
	
	private static GuildRaidBossTableManager LoadInstance()
	{
		// The bundle is read only while _instance is null, so later calls reuse the same object.
		if(_instance == null)
		{
			// 테이블을 읽어옵니다.
			string	path = ResourceManager.GetAssetBundlePath("/Resources/datatable", "guildraidbosstable");
			
			_instance = ResourceManager.LoadResourceFromAssetBundle<GuildRaidBossTableManager>(path, "guildraidbosstable");	
		}
		
		return _instance;	
	}
	
	/// <summary>
	/// Here id is compared against spawnGroupId, so this method and GetDataWithCreatureID search
	/// different keys.
	/// </summary>
	public static GuildRaidBossTable GetData(int id)
	{
		foreach(GuildRaidBossTable data in instance.data)
		{
			if(data.spawnGroupId == id)
				return data;	
		}
		
		return null;	
	}
	
	public static GuildRaidBossTable GetDataAtIndex(int index)
	{
		if(0 <= index && index < instance.data.Length)
			return instance.data[index];
		
		return null;	
	}
	
	public static GuildRaidBossTable GetDataWithValue(int fieldNo, object value)
	{
		foreach(GuildRaidBossTable data in instance.data)
		{
			// A field and a value of different types still match when their string forms are
			// equal.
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
	
	#region	[]	Cache

	public void SaveDataCache()
	{
		string	ownerJosn	= UtilFunc.JsonSerialize(this._data);
		string	cacheFileName	= GetCacheFileName();
		// Saves the whole row array as one JSON string under the language-specific name, which
		// LoadDataCache later reads back.
		ES2.Save(ownerJosn, cacheFileName);
	}

	public void LoadDataCache()
	{
		string	cacheFileName	= GetCacheFileName();
		
		if(ES2.Exists(cacheFileName) == false)
			return;

		string	cacheJson		= ES2.Load<string>(cacheFileName);

		this._data = UtilFunc.JsonDeserialize<GuildRaidBossTable[]>(cacheJson);
	}

	public bool IsHaveDataCache()
	{
		string	cacheFileName	= GetCacheFileName();
		return ES2.Exists(cacheFileName);
	}
	
	private string GetCacheFileName()
	{
		string	cacheFileName	= string.Format("GuildRaidBossTable{0}", GameConfig.instance.language.ToString());
		return cacheFileName;
	}

	#endregion
}
