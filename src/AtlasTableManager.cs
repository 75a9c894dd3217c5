/*
 * Loads the atlas table once from the "datatable" asset bundle and serves its rows through static
 * lookups. Each static accessor goes through the instance property, so the first lookup triggers
 * the bundle load. Rows can be found by their index field, by array position, or by any field
 * compared as text. The row array can also be saved to and restored from an ES2 cache entry kept
 * per language.
 */
using UnityEngine;

//아틀라스 테이블
public class AtlasTableManager : ScriptableObject
{
	private	static AtlasTableManager	_instance;
	
	[SerializeField] private AtlasTable[]	_data = new AtlasTable[0];
	public AtlasTable[] data	{ get { return _data; } }
	
	/// <summary>
	/// Matches the row's index field, not its array position, so index value 7 may sit at position
	/// 0. Returns the first match, or null when no row matches.
	/// </summary>
	public static AtlasTable GetAtlasTableAtIndexValue(int indexValue)
    {
        foreach(AtlasTable curAtlasTable in instance.data)
        {
            if(curAtlasTable.index == indexValue)
            {
                return curAtlasTable;
            }
        }

        return null;
    }
	
	public static AtlasTableManager instance
	{
		get
		{
			return LoadInstance();
		}
	}
	
	private static AtlasTableManager LoadInstance()
	{
		// A null _instance, including one left by a failed load, makes the next access try the
		// bundle again.
		if(_instance == null)
		{
			// 테이블을 읽어옵니다.
			string	path = ResourceManager.GetAssetBundlePath("/Resources/datatable", "atlastable");
			
			_instance = ResourceManager.LoadResourceFromAssetBundle<AtlasTableManager>(path, "atlastable");	
		}
		
		return _instance;	
	}
	
	public static AtlasTable GetDataAtIndex(int index)
	{
		if(0 <= index && index < instance.data.Length)
			return instance.data[index];
		
		return null;	
	}
	
	public static AtlasTable GetDataWithValue(int fieldNo, object value)
	{
		foreach(AtlasTable data in instance.data)
		{
			// Both sides are compared as strings, so an int 5 matches a field holding 5.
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
		ES2.Save(ownerJosn, cacheFileName);
	}

	public void LoadDataCache()
	{
		string	cacheFileName	= GetCacheFileName();
		
		if(ES2.Exists(cacheFileName) == false)
			return;

		string	cacheJson		= ES2.Load<string>(cacheFileName);

		this._data = UtilFunc.JsonDeserialize<AtlasTable[]>(cacheJson);
	}

	public bool IsHaveDataCache()
	{
		string	cacheFileName	= GetCacheFileName();
		return ES2.Exists(cacheFileName);
	}
	
	private string GetCacheFileName()
	{
		// The name carries the current language, so each language keeps a separate cache entry.
		string	cacheFileName	= string.Format("AtlasTable{0}", GameConfig.instance.language.ToString());
		return cacheFileName;
	}

	#endregion
}
