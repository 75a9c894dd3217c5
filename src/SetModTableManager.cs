/*
 * Loads the SetModTable rows as one ScriptableObject asset on first use and answers lookups on
 * them by row position or by a column's value. Every static lookup goes through instance, which
 * loads from the asset bundle only while the cached reference is null. The rows can also be
 * written to and read back from an ES2 JSON cache whose name depends on the current language.
 * LoadDataCache replaces the rows that later lookups see.
 */
using UnityEngine;

public class SetModTableManager : ScriptableObject {
	[SerializeField] private SetModTable[] _data = new SetModTable[0];

	private static SetModTableManager _instance;


	public SetModTable[] data {
		get {
			return _data;
		}
	}

	public static SetModTableManager instance {
		get {
			return LoadInstance();
		}
	}

	private static SetModTableManager LoadInstance( )
	{
		// If the load fails this stays null, so the next access tries again.
		if( _instance == null ) {
			string path = ResourceManager.GetAssetBundlePath( "/Resources/datatable" , "setmodtable" , false );
			_instance = ResourceManager.LoadResourceFromAssetBundle<SetModTableManager>( path , "setmodtable" , false );
		}
		return _instance;
	}

	public static SetModTable GetDataAtIndex(int index)
	{
		if( index >= 0 && index < instance.data.Length)
			return instance.data[index];
		return null;
	}	

	public static SetModTable GetDataWithValue(int fieldNo, object value)
	{
		foreach (SetModTable row in instance.data) {
			object target = row.GetValueAtIndex( fieldNo );
			// Values are compared by their text forms, so an int 5 matches a column holding 5 of
			// another type. The first matching row wins.
			if (target.ToString() == value.ToString())
				return row;
		}
		return null;
	}

	public static int GetIndexWithValue(int fieldNo, object value)
	{
		SetModTable[] rows = instance.data;
		for (int i = 0; i < rows.Length; ++i) {
			if( rows[i] == null ) continue;
			object valueStr = rows[i].GetValueAtIndex( fieldNo );
			if (valueStr.ToString() == value.ToString())
				return i;
		}
		return -1;
	}

	public void SaveDataCache()
	{
		string jsonString = UtilFunc.JsonSerialize( _data );
		
		string cacheFileName = GetCacheFileName();
		ES2.Save( jsonString , cacheFileName );
	}
	
	public void LoadDataCache()
	{
		string cacheFileName = GetCacheFileName();
		if( ES2.Exists( cacheFileName ) == false ) return;
		string jsonString = ES2.Load<string>( cacheFileName );
		_data = UtilFunc.JsonDeserialize<SetModTable[]>( jsonString );
	}

	public bool IsHaveDataCache()
	{
		string cacheFileName = GetCacheFileName();
		return ES2.Exists( cacheFileName );
	}

	private string GetCacheFileName()
	{
		string fileName = string.Format( "SetModTable{0}" , GameConfig.instance.language.ToString() );
		return fileName;
	}
}
