/*
 * Serves the level enchant formula table, loaded lazily from a single asset bundle into a shared
 * instance that every static lookup reaches through instance. The bundle name has no language
 * part, and no reload is tied to a language change. The JSON cache key still includes the current
 * language. Each lookup scans the array and returns the first match.
 */
using UnityEngine;

public class levelEnchantFormularManager : ScriptableObject
{
	static levelEnchantFormularManager _instance = null;
	
	[SerializeField]
	private levelEnchantFormular[] _data = new levelEnchantFormular[0];
	public levelEnchantFormular[] data { get { return _data; } }

	/// <summary>
	/// Matches the success field against the integer value of the enum and returns null when no row
	/// has that code.
	/// </summary>
	public static levelEnchantFormular GetLevelEnchantFormular( EXPSuccessType succesType )
	{
		foreach( levelEnchantFormular data in instance.data)
		{
			if( data.success == (int)succesType )
			{
				return data;
			}
		}
		return null;
	}

	public static levelEnchantFormularManager instance
	{
		get 
		{ 
			return LoadInstance(); 
		}
	}
	
	static levelEnchantFormularManager LoadInstance() 
	{
		if (_instance == null)
		{
			string bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "levelenchantformular");
			_instance = ResourceManager.LoadResourceFromAssetBundle<levelEnchantFormularManager>(bundlePath, "levelenchantformular");
		}
		
		return _instance;
	}
	
	public static levelEnchantFormular GetDataAtIndex(int index)
	{
		if( index >= 0 && index < instance.data.Length )
		{
			return instance.data[index];
		}
		
		return null;
	}
	
	public static levelEnchantFormular GetDataWithValue( int fieldNo, object value )
	{
		foreach( levelEnchantFormular data in instance.data )
		{
			// Compares values by their ToString text, so an int 3 matches the string "3".
			object data_value = data.GetValueAtIndex( fieldNo );
			
			if( data_value.ToString()==value.ToString() )
			{
				return data;
			}
		}
		
		return null;
	}
	
	public static int GetIndexWithValue( int fieldNo, object value )
	{
		levelEnchantFormular[] _datas = instance.data;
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
	
    public void SaveDataCache()
	{
		string jsonData = UtilFunc.JsonSerialize( _data );
		string cacheFileName = GetCacheFileName();
		ES2.Save( jsonData, cacheFileName );
	}
	
	public void LoadDataCache()
	{
		string cacheFileName = GetCacheFileName();
		// Without a cache, the rows loaded from the bundle stay unchanged.
		if( false == ES2.Exists(cacheFileName) ) return;
		
		string jsonData = ES2.Load<string>(cacheFileName);
		_data = UtilFunc.JsonDeserialize<levelEnchantFormular[]>(jsonData);
	}
	
	public bool IsHaveDataCache()
	{
		string cacheFileName = GetCacheFileName();
		return ES2.Exists(cacheFileName);
	}
	
	string GetCacheFileName()
	{
		// The key depends on the language, for example levelEnchantFormularEnglish, even though
		// the bundle is the same for every language.
		string text = string.Format( "levelEnchantFormular{0}", GameConfig.instance.language.ToString() );
		return text;
	}
}
