/*
 * Loads the guild rank table once from the "guildrank" asset bundle into a static field. It serves
 * rows by position or by the printed value of a chosen column. The rows can be written to, and
 * restored from, a per-language JSON cache through ES2.
 */
using UnityEngine;

public class GuildRankManager : ScriptableObject
{
	static GuildRankManager _instance;

	[SerializeField]
	private GuildRank[] _data	= new GuildRank[0];

	public GuildRank[] data { get { return _data; } }
	
	/// <summary>
	/// Every access runs LoadInstance, so the first use anywhere triggers the bundle load.
	/// </summary>
	public static GuildRankManager instance { get {
		return LoadInstance();
	}}
	
	/// <summary>
	/// 인스턴스를 가져옵니다 (BundleScriptableObject)
	/// 다 사용한 후 Resources.UnloadUnusedAssets() 를 호출해 주셔야 메모리 해제가 됩니다.
	/// </summary>
	private static GuildRankManager LoadInstance()
	{
		if (_instance == null)
		{
			string bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "guildrank", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<GuildRankManager>(bundlePath, "guildrank", false);
		}
		
		return _instance;
	}

	public static GuildRank GetDataAtIndex(int index)
	{
		// Out-of-range indexes, negatives included, return null instead of throwing.
		if (index >= 0 && index < instance.data.Length)
			return instance.data[index];
		return null;
	}
	
	public static GuildRank GetDataWithValue(int fieldNo, object value)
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
			// Example: fieldNo GuildRank.iMemberRank with value 2 compares "2" against each row's
			// rank text. It returns the first matching position, or -1 if none matches.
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
		if(ES2.Exists(cacheFileName) == false)
		{
			return;
		}
		
		string jsonText = ES2.Load<string>(cacheFileName);

		// The deserialized rows replace _data as a whole; they are not merged with the rows from
		// the bundle.
		_data = UtilFunc.JsonDeserialize<GuildRank[]>(jsonText);
	}

	public bool IsHaveDataCache()
	{
		string cacheFileName	= GetCacheFileName();
		return ES2.Exists(cacheFileName);
	}

	string GetCacheFileName()
	{
		string cacheFileName	= string.Format("GuildRank{0}", GameConfig.instance.language.ToString());
		return cacheFileName;
	}

	#endregion
}
