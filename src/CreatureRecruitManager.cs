/*
 * Serves a per-language table of creature recruit entries. The table is loaded lazily from an
 * asset bundle into one shared instance, and every static lookup reaches it through instance. Each
 * lookup scans the array and returns the first match. A language-change event drops the table and
 * reloads it, and the cache methods copy the array to and from JSON storage keyed by language.
 */
using UnityEngine;

public class CreatureRecruitManager : ScriptableObject
{
	static CreatureRecruitManager _instance = null;

	[SerializeField]
	private CreatureRecruit[] _data = new CreatureRecruit[0];
	public CreatureRecruit[] data { get { return _data; } }

	/// <summary>
	/// Returns the recruit text of the first entry that GameRule.IsSameCreature pairs with
	/// creatureID, or an empty string when no entry matches.
	/// </summary>
	public static string GetStringBySameCreature( int creatureID )
	{
		foreach( CreatureRecruit a in instance.data )
		{
			if( GameRule.IsSameCreature( creatureID, a.creatureId ) )
			{
				return a.recruit;
			}
		}
		return string.Empty;
	}


	public static CreatureRecruitManager instance
	{
		get 
		{ 
			return LoadInstance(); 
		}
	}

	static private CreatureRecruitManager LoadInstance() 
	{
		if (_instance == null)
		{
			_instance = CreateInstanceWithLanguage(GameConfig.instance.language);

			// Falls back to English when the configured language has no table, so a null result
			// here means both loads failed.
			if(_instance == null)
			{
				_instance = CreateInstanceWithLanguage(VALRITOLanguage.English);
			}

			if(_instance != null)
			{
				EventGenerator.instance.OnUpdateLanguage += _instance.OnUnload;
			}
		}
		
		return _instance;
	}
	
	static private CreatureRecruitManager CreateInstanceWithLanguage(VALRITOLanguage language)
	{
		// Korean uses the bare name, and any other language appends its enum name; for example,
		// English gives creaturerecruitEnglish.
		string fileName = (language == VALRITOLanguage.Korean) ? "creaturerecruit" : string.Format("creaturerecruit{0}", language.ToString());
		string bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", fileName);
		return ResourceManager.LoadResourceFromAssetBundle<CreatureRecruitManager>(bundlePath, fileName);
	}

	public static CreatureRecruit GetData(int id)
	{
		foreach( CreatureRecruit data in instance.data )
		{
			if( data.creatureId == id )
			{
				return data;
			}
		}
		return null;
	}
	
	public static CreatureRecruit GetDataAtIndex(int index)
	{
		if( index >= 0 && index < instance.data.Length )
		{
			return instance.data[index];
		}
		
		return null;
	}

	public static CreatureRecruit GetDataWithValue( int fieldNo, object value )
	{
		foreach( CreatureRecruit data in instance.data )
		{
			object data_value = data.GetValueAtIndex( fieldNo );
			
			if( data_value.ToString()==value.ToString() )
			{
				return data;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Skips null rows and returns the array position of the first row whose field text equals the
	/// text of value, or -1 when no row matches.
	/// </summary>
	public static int GetIndexWithValue( int fieldNo, object value )
	{
		CreatureRecruit[] _datas = instance.data;
		for( int i=0; i<_datas.Length; i++ )
		{
			if( null == _datas[i] ) continue;
			
			object data_value = _datas[i].GetValueAtIndex( fieldNo );
			
			if( data_value.ToString()==value.ToString() )
			{
				return i;
			}
		}
		
		return -1;
	}

	void OnUnload()
	{
		if(_instance != null)
		{
			EventGenerator.instance.OnUpdateLanguage -= _instance.OnUnload;
			
			_instance = null;
			
			// Frees the old language table before the reload below loads one for the new language.
			Resources.UnloadUnusedAssets();
		}
		LoadInstance();
	}

		
	public void SaveDataCache()
	{
		string jsonData = UtilFunc.JsonSerialize( _data );
		string cacheFileName = GetCacheFileName();
		ES2.Save( jsonData, cacheFileName );
	}
	
	public void LoadDataCache()
	{
		string cacheFileName = GetCacheFileName();
		if( false == ES2.Exists(cacheFileName) ) return;
		
		string jsonData = ES2.Load<string>(cacheFileName);
		_data = UtilFunc.JsonDeserialize<CreatureRecruit[]>(jsonData);
	}
	
	public bool IsHaveDataCache()
	{
		string cacheFileName = GetCacheFileName();
		return ES2.Exists(cacheFileName);
	}
	
	string GetCacheFileName()
	{
		// Keeps one cache per language, for example CreatureRecruitEnglish; unlike the bundle
		// name, Korean also gets a suffix here.
		string text = string.Format( "CreatureRecruit{0}", GameConfig.instance.language.ToString() );
		return text;
	}
}
