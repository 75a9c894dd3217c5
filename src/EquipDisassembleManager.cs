/*
 * Holds the equipment disassembly table and loads it lazily from the "datatable" asset bundle on
 * first use of instance. Lookups pick a row by category, grade and quality together, by array
 * position, or by a field compared as text. SaveDataCache and LoadDataCache move the row array
 * through an ES2 entry named per language. LoadDataCache replaces the rows that were loaded from
 * the bundle.
 */
using System;
using UnityEngine;

//장비 분해
public class EquipDisassembleManager : ScriptableObject
{
	private	static EquipDisassembleManager	_instance;
	
	[SerializeField] private EquipDisassemble[]	_data = new EquipDisassemble[0];
	public EquipDisassemble[] data	{ get { return _data; } }

	/// <summary>
	/// Although this is an instance method, it scans the singleton's rows rather than its own, so
	/// the receiver makes no difference. The enums are compared as ints, and the first row matching
	/// all three keys wins; otherwise it returns null.
	/// </summary>
	public EquipDisassemble GetEquipDisassemble(EquipCategory equipCategory, Byte equipGrade, EquipQuality equipQuality)
	{
		foreach(EquipDisassemble curData in instance.data)
		{
			if(curData.category != (int)equipCategory)
				continue;
			if(curData.grade != equipGrade)
				continue;
			if(curData.quality != (int)equipQuality)
				continue;

			return curData;
		}

		return null;
	}

	public static EquipDisassembleManager instance
	{
		get
		{
			return LoadInstance();
		}
	}
	
	private static EquipDisassembleManager LoadInstance()
	{
		if(_instance == null)
		{
			// 테이블을 읽어옵니다.
			string	path = ResourceManager.GetAssetBundlePath("/Resources/datatable", "equipdisassemble");
			
			_instance = ResourceManager.LoadResourceFromAssetBundle<EquipDisassembleManager>(path, "equipdisassemble");	
		}
		
		return _instance;	
	}
	
	public static EquipDisassemble GetDataAtIndex(int index)
	{
		// An index of -1 or data.Length falls outside the range and returns null rather than
		// throwing.
		if(0 <= index && index < instance.data.Length)
			return instance.data[index];
		
		return null;	
	}
	
	public static EquipDisassemble GetDataWithValue(int fieldNo, object value)
	{
		foreach(EquipDisassemble data in instance.data)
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
			// Null entries are skipped, and -1 means no row matched.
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
		
		// When no cache entry exists, the rows already loaded stay untouched.
		if(ES2.Exists(cacheFileName) == false)
			return;

		string	cacheJson		= ES2.Load<string>(cacheFileName);

		this._data = UtilFunc.JsonDeserialize<EquipDisassemble[]>(cacheJson);
	}

	public bool IsHaveDataCache()
	{
		string	cacheFileName	= GetCacheFileName();
		return ES2.Exists(cacheFileName);
	}
	
	private string GetCacheFileName()
	{
		string	cacheFileName	= string.Format("EquipDisassemble{0}", GameConfig.instance.language.ToString());
		return cacheFileName;
	}

	#endregion
}
