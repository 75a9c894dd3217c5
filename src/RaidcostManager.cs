/*
 * Holds the raid entry cost table and loads it lazily from the "datatable" asset bundle through
 * the instance property. A cost row is found by its count field, by array position, or by a field
 * compared as text, and MaxCount reports how many rows exist. The rows can be cached in ES2 under
 * a per-language name and restored from it.
 */
using UnityEngine;

//레이드 입장 비용
public class RaidcostManager : ScriptableObject
{
	private	static RaidcostManager	_instance;
	
	[SerializeField] private Raidcost[]	_data = new Raidcost[0];
	public Raidcost[] data	{ get { return _data; } }
	
	/// <summary>
	/// Matches the row's count field, not its position, so count 3 returns the row whose count is
	/// 3; it returns null if none has it.
	/// </summary>
	public static Raidcost GetCost(int count)
	{
		foreach(Raidcost data in instance.data)
		{
			if(data.count == count)
				return data;	
		}
		
		return null;
	}
	
	/// <summary>
	/// Every entry is counted, including null ones, so the result equals data.Length; five rows
	/// give 5.
	/// </summary>
	public static int MaxCount()
	{
		int count = 0;
		
		foreach(Raidcost data in instance.data)
		{
			count++;	
		}
		
		return count;
	}

	public static RaidcostManager instance
	{
		get
		{
			return LoadInstance();
		}
	}
	
	private static RaidcostManager LoadInstance()
	{
		// A failed load leaves _instance null, so the next access retries.
		if(_instance == null)
		{
			// 테이블을 읽어옵니다.
			string	path = ResourceManager.GetAssetBundlePath("/Resources/datatable", "raidcost");
			
			_instance = ResourceManager.LoadResourceFromAssetBundle<RaidcostManager>(path, "raidcost");	
		}
		
		return _instance;	
	}
	
	public static Raidcost GetDataAtIndex(int index)
	{
		if(0 <= index && index < instance.data.Length)
			return instance.data[index];
		
		return null;	
	}
	
	public static Raidcost GetDataWithValue(int fieldNo, object value)
	{
		foreach(Raidcost data in instance.data)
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

		// Replaces the loaded rows with the deserialized cache contents.
		this._data = UtilFunc.JsonDeserialize<Raidcost[]>(cacheJson);
	}

	public bool IsHaveDataCache()
	{
		string	cacheFileName	= GetCacheFileName();
		return ES2.Exists(cacheFileName);
	}
	
	private string GetCacheFileName()
	{
		string	cacheFileName	= string.Format("Raidcost{0}", GameConfig.instance.language.ToString());
		return cacheFileName;
	}

	#endregion
}
