/*
 * Holds the transcendence limit table and loads it lazily from the "datatable" asset bundle.
 * GetTranscendMax turns an equipment type, plus a secret grade for set items, into a maximum
 * transcendence value. The remaining lookups go by array position or by a field compared as text.
 * The row array can be saved to and restored from an ES2 entry named per language.
 */
using UnityEngine;

//초월
public class TranscendTableManager : ScriptableObject
{
	private	static TranscendTableManager	_instance;
	
	[SerializeField] private TranscendTable[]	_data = new TranscendTable[0];
	public TranscendTable[] data	{ get { return _data; } }

	/// <summary>
	/// Unlike the static lookups, this reads this object's own data, so it should be called on
	/// instance. A Set row must also match secretGrade, while other types take the first row of
	/// that type. For example, Set with secretGrade 2 passes over Set rows with grade 0 until it
	/// finds one with grade 2.
	/// </summary>
	public int GetTranscendMax(EquipType equipType, int secretGrade = 0)
	{
		int	returnTranscend = 0;

		for(int i=0; i<data.Length; i++)
		{
			if(data[i].equipType == (byte)equipType)
			{
				if(equipType == EquipType.Set)
				{
					if(data[i].secretGrade == secretGrade)
					{
						return	data[i].transcendMax;
					}
				}
				else
				{
					return data[i].transcendMax;
				}
			}
		}

		// When no row qualifies, the result is 0.
		return returnTranscend;
	}

	public static TranscendTableManager instance
	{
		get
		{
			return LoadInstance();
		}
	}
	
	private static TranscendTableManager LoadInstance()
	{
		// The bundle is read only while _instance is null.
		if(_instance == null)
		{
			// 테이블을 읽어옵니다.
			string	path = ResourceManager.GetAssetBundlePath("/Resources/datatable", "transcendtable");
			
			_instance = ResourceManager.LoadResourceFromAssetBundle<TranscendTableManager>(path, "transcendtable");	
		}
		
		return _instance;	
	}
	
	public static TranscendTable GetDataAtIndex(int index)
	{
		if(0 <= index && index < instance.data.Length)
			return instance.data[index];
		
		return null;	
	}
	
	public static TranscendTable GetDataWithValue(int fieldNo, object value)
	{
		foreach(TranscendTable data in instance.data)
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

		// The deserialized cache replaces the rows loaded from the bundle.
		this._data = UtilFunc.JsonDeserialize<TranscendTable[]>(cacheJson);
	}

	public bool IsHaveDataCache()
	{
		string	cacheFileName	= GetCacheFileName();
		return ES2.Exists(cacheFileName);
	}
	
	private string GetCacheFileName()
	{
		string	cacheFileName	= string.Format("TranscendTable{0}", GameConfig.instance.language.ToString());
		return cacheFileName;
	}

	#endregion
}
