/*
 * Keeps one language's guild skill info table, loaded from an asset bundle named "guildskillinfo"
 * plus the language. If the current language has no table, the English table is loaded instead.
 * After loading it subscribes to the language-change event, whose handler drops the table, asks
 * Unity to unload unused assets, and loads the table for the new language. Lookups by skill id,
 * position or printed column value, and a per-language JSON cache, work as in the other table
 * managers.
 */
using UnityEngine;

public class GuildSkillInfoManager : ScriptableObject
{
	static GuildSkillInfoManager _instance;

	[SerializeField]
	private GuildSkillInfo[] _data	= new GuildSkillInfo[0];

	public GuildSkillInfo[] data { get { return _data; } }
	
	public static GuildSkillInfoManager instance { get {
		return LoadInstance();
	}}
	
	/// <summary>
	/// 인스턴스를 가져옵니다 (BundleScriptableObject)
	/// 다 사용한 후 Resources.UnloadUnusedAssets() 를 호출해 주셔야 메모리 해제가 됩니다.
	/// </summary>
	private static GuildSkillInfoManager LoadInstance()
	{
		if (_instance == null)
		{
			_instance = CreateInstanceWithLanguage(GameConfig.instance.language);
			
			if(_instance == null)
			{ // 해당 다국어 테이블이 없는 경우 영어로 출력.
				_instance = CreateInstanceWithLanguage(VALRITOLanguage.English);
			}
			
			
			// Subscribing only after a successful load ties the handler to a live instance. If
			// both loads fail, nothing is subscribed and the next access tries again.
			if(_instance != null)
			{
				EventGenerator.instance.OnUpdateLanguage += _instance.OnUnload;
			}
		}
		
		return _instance;
	}
	
	private static GuildSkillInfoManager CreateInstanceWithLanguage(VALRITOLanguage language)
	{
		// Example: None gives "guildskillinfo", while English gives "guildskillinfoEnglish"; the
		// same name serves as both bundle and asset name.
		string assetName = (language == VALRITOLanguage.None) ? "guildskillinfo" : "guildskillinfo" + language.ToString();
	
		string bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", assetName, false);
		return ResourceManager.LoadResourceFromAssetBundle<GuildSkillInfoManager>(bundlePath, assetName, false);
	}
	
	public static GuildSkillInfo GetData(int id)
	{
		foreach(var kv in instance.data)
		{
			if (kv.guildSkillId == id)
				return kv;
		}
		
		return null;
	}
	
	public static GuildSkillInfo GetDataAtIndex(int index)
	{
		if (index >= 0 && index < instance.data.Length)
			return instance.data[index];
		return null;
	}
	
	public static GuildSkillInfo GetDataWithValue(int fieldNo, object value)
	{
		foreach (var data in instance.data)
		{
			object temp = data.GetValueAtIndex(fieldNo);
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
	
	/// <summary>
	/// Unsubscribes through _instance before clearing it, so the event no longer holds the old
	/// asset. Clearing the field lets Resources.UnloadUnusedAssets release that asset. The final
	/// LoadInstance then loads the new language's table and subscribes again.
	/// </summary>
	private void OnUnload()
	{
		if(_instance != null)
		{
			EventGenerator.instance.OnUpdateLanguage -= _instance.OnUnload;
			
			_instance = null;
			Resources.UnloadUnusedAssets();
		}

		LoadInstance();
	}

	#region A CacheSystem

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

		_data = UtilFunc.JsonDeserialize<GuildSkillInfo[]>(jsonText);
	}

	public bool IsHaveDataCache()
	{
		string cacheFileName	= GetCacheFileName();
		return ES2.Exists(cacheFileName);
	}

	string GetCacheFileName()
	{
		// The cache name also carries the language, so switching languages never reads another
		// language's cached rows.
		string cacheFileName	= string.Format("GuildSkillInfo{0}", GameConfig.instance.language.ToString());
		return cacheFileName;
	}

	#endregion
}
