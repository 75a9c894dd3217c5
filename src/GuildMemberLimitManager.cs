/*
 * Holds the guild member limit table as a ScriptableObject. It is loaded once from the
 * "guildmemberlimit" asset bundle and kept in a static field, then answers lookups by array
 * position or by a column's printed value. A JSON cache keyed by the current game language can
 * save the rows through ES2 and later replace them.
 */
using UnityEngine;

public class GuildMemberLimitManager : ScriptableObject
{
	static GuildMemberLimitManager _instance;

	[SerializeField]
	private GuildMemberLimit[] _data	= new GuildMemberLimit[0];

	public GuildMemberLimit[] data { get { return _data; } }
	
	public static GuildMemberLimitManager instance { get {
		return LoadInstance();
	}}
	
	/// <summary>
	/// 인스턴스를 가져옵니다 (BundleScriptableObject)
	/// 다 사용한 후 Resources.UnloadUnusedAssets() 를 호출해 주셔야 메모리 해제가 됩니다.
	/// </summary>
	private static GuildMemberLimitManager LoadInstance()
	{
		// Unity's overloaded null check also treats an unloaded asset as null, so the table
		// reloads on the next access. A failed load leaves the field null, and the load is tried
		// again then.
		if (_instance == null)
		{
			string bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "guildmemberlimit", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<GuildMemberLimitManager>(bundlePath, "guildmemberlimit", false);
		}
		
		return _instance;
	}

	public static GuildMemberLimit GetDataAtIndex(int index)
	{
		if (index >= 0 && index < instance.data.Length)
			return instance.data[index];
		return null;
	}
	
	public static GuildMemberLimit GetDataWithValue(int fieldNo, object value)
	{
		foreach (var data in instance.data)
		{
			object temp = data.GetValueAtIndex(fieldNo);
			// Matching compares text, so an int 5 passed in matches a stored byte 5, because both
			// print "5".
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

	public void SaveDataCache()
	{
		string jsonText = UtilFunc.JsonSerialize(_data);
		
		string cacheFileName	= GetCacheFileName();
		ES2.Save(jsonText, cacheFileName);
	}

	public void LoadDataCache()
	{
		string cacheFileName	= GetCacheFileName();
		// With no cache file, the rows loaded from the bundle stay unchanged.
		if(ES2.Exists(cacheFileName) == false)
		{
			return;
		}
		
		string jsonText = ES2.Load<string>(cacheFileName);

		_data = UtilFunc.JsonDeserialize<GuildMemberLimit[]>(jsonText);
	}

	public bool IsHaveDataCache()
	{
		string cacheFileName	= GetCacheFileName();
		return ES2.Exists(cacheFileName);
	}

	string GetCacheFileName()
	{
		// The name is the table name plus the language enum's name, so each language keeps its own
		// cache file.
		string cacheFileName	= string.Format("GuildMemberLimit{0}", GameConfig.instance.language.ToString());
		return cacheFileName;
	}

	#endregion
}
