/*
 * Holds the transcendence enchant table and loads it lazily from the "datatable" asset bundle when
 * instance is first read. GetEnchant takes kind, grade, type and secret grade from an equipment
 * row, then finds the enchant row for a given enchant count above 10. Other lookups go by array
 * position or by a field compared as text. The rows can be saved to and restored from an ES2 entry
 * named per language.
 */
using System;
using UnityEngine;

//초월 인챈트
public class TranscendEnchantManager : ScriptableObject
{
	private	static TranscendEnchantManager	_instance;
	
	[SerializeField] private TranscendEnchant[]	_data = new TranscendEnchant[0];
	public TranscendEnchant[] data	{ get { return _data; } }
	
	/// <summary>
	/// Reads the singleton's rows rather than this object's, so any receiver gives the same result.
	/// All five keys must match, and the first such row is returned.
	/// </summary>
	public TranscendEnchant GetEnchant(EquipTable equipTable, int enchantCount)
	{
		int weaponKind = equipTable.equipKind;
		int grade = equipTable.equipGrade;
		int equipType = equipTable.equipType;
		int secretgrade = equipTable.secretegrade;

		// Counts flagged by Global.IsInvalidValue, and counts of 10 or less, return null without
		// scanning. For example, 10 gives null, while 11 searches for enchantNum 11.
		if(Global.IsInvalidValue(enchantCount) == true || 10 >= enchantCount)
			return null;


		foreach(TranscendEnchant enchantInfo in instance.data)
		{
			if(enchantInfo.weaponKind != weaponKind)
				continue;
			if(enchantInfo.grade != grade)
				continue;
			if(enchantInfo.equipType != equipType)
				continue;
			if(enchantInfo.secretgrade != secretgrade)
				continue;
			// The count is cast to Byte before the comparison with enchantNum.
			if(enchantInfo.enchantNum != (Byte)enchantCount)
				continue;

			return enchantInfo;
		}

		return null;
	}

	public static TranscendEnchantManager instance
	{
		get
		{
			return LoadInstance();
		}
	}
	
	private static TranscendEnchantManager LoadInstance()
	{
		// Loads once; a null result leaves the next access to retry.
		if(_instance == null)
		{
			// 테이블을 읽어옵니다.
			string	path = ResourceManager.GetAssetBundlePath("/Resources/datatable", "transcendenchant");
			
			_instance = ResourceManager.LoadResourceFromAssetBundle<TranscendEnchantManager>(path, "transcendenchant");	
		}
		
		return _instance;	
	}
	
	public static TranscendEnchant GetDataAtIndex(int index)
	{
		if(0 <= index && index < instance.data.Length)
			return instance.data[index];
		
		return null;	
	}
	
	public static TranscendEnchant GetDataWithValue(int fieldNo, object value)
	{
		foreach(TranscendEnchant data in instance.data)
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

		this._data = UtilFunc.JsonDeserialize<TranscendEnchant[]>(cacheJson);
	}

	public bool IsHaveDataCache()
	{
		string	cacheFileName	= GetCacheFileName();
		return ES2.Exists(cacheFileName);
	}
	
	private string GetCacheFileName()
	{
		// Each language reads and writes its own cache entry.
		string	cacheFileName	= string.Format("TranscendEnchant{0}", GameConfig.instance.language.ToString());
		return cacheFileName;
	}

	#endregion
}
