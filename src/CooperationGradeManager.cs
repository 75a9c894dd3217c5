/*
 * Keeps a table of cooperation-grade rows that is loaded from the "cooperationgrade" asset bundle
 * the first time it is needed. Static methods look up a row by its position or by the text of one
 * of its numbered fields. GetOffenseFactor takes the row for a grade and adds a lord bonus when
 * GameRule finds lord data for the caster. The table can also be saved to and restored from an ES2
 * cache kept separately for each language.
 */
using System.Xml.Serialization;
using UnityEngine;

public class CooperationGradeManager : ScriptableObject {
	
	/// <summary>
	/// Shared by every static lookup; it is set the first time instance is read and is not cleared
	/// anywhere in this class.
	/// </summary>
	static CooperationGradeManager _instance;
	
	
	[SerializeField]
	private CooperationGrade[] _data = new CooperationGrade[]{};
 

	public static float GetOffenseFactor(Character caster, byte cooperativeGrade)
	{
		// The grade byte is used directly as the array index, so grade 0 reads the first row.
		CooperationGrade coopData = GetDataAtIndex(cooperativeGrade);

		float attackValue = coopData.cooperationGradeAttack;
		// 군주 특성에 따른 보정치
		LordData lordData = GameRule.instance.GetProperLordData(caster.data);
		if(lordData != null)
		{
			// Example: a base of 1.2 plus a lord bonus of 0.3 returns 1.5; when there is no lord
			// data the base value alone is returned.
			attackValue += lordData.lordMasteryPower.coOpGradeAttackLordBonus;
		}
		return attackValue;
	}

	public CooperationGrade[] data {
		get {
			return _data;
		}
	}


	public static CooperationGradeManager instance {
		get {
			return LoadInstance();
		}
	}

	private static CooperationGradeManager LoadInstance() {
		// Unity's overloaded == also treats a destroyed object as null, so an instance that was
		// destroyed is loaded again from the bundle.
		if(_instance == null) {
			string assetBundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "cooperationgrade", false);  
			_instance = ResourceManager.LoadResourceFromAssetBundle<CooperationGradeManager>(assetBundlePath, "cooperationgrade", false);
		}
		return _instance;
	}

	public static CooperationGrade GetDataAtIndex(int index)
	{
		if (index >= 0 && index < CooperationGradeManager.instance.data.Length)
		{
			return CooperationGradeManager.instance.data[index];
		}
		else
		{
			return null;
		}
	}


	public static CooperationGrade GetDataWithValue(int fieldNo, object value)
	{
		foreach(CooperationGrade data in CooperationGradeManager.instance.data)
		{
			object fieldObject = data.GetValueAtIndex(fieldNo);
			// Values are compared as strings, so an int 3 matches a field whose value prints as
			// "3" whatever its boxed type; the first matching row is returned.
			if(fieldObject.ToString() == value.ToString())
			{
				return data;
			}
		}
		return null;
	}

	public static int GetIndexWithValue(int fieldNo, object value)
	{
		CooperationGrade[] data = CooperationGradeManager.instance.data;
		for(int i = 0; i < data.Length; ++i)
		{
			// Null rows are skipped, so the index that comes back still points into the full
			// array; -1 means no row matched.
			if(data[i] == null)
			{
				continue;
			}

			object fieldObject = data[i].GetValueAtIndex(fieldNo);
			if(fieldObject.ToString() == value.ToString())
			{
				return i;
			}
		}
		return -1;
	}
	
	// Cache
	public void SaveDataCache()
	{
		string dataText = UtilFunc.JsonSerialize(_data);
		string fileName = this.GetCacheFileName();
		
		ES2.Save(dataText, fileName);
	}
	
	public void LoadDataCache()
	{
		string fileName = this.GetCacheFileName();
		if(ES2.Exists(fileName) == false)
		{
			return;
		}

		string dataText = ES2.Load<string>(fileName);
		// Replaces the bundle data on this instance; if there is no cache file for the current
		// language, the loaded data is kept.
		_data = UtilFunc.JsonDeserialize<CooperationGrade[]>(dataText);
	}
	
	public bool IsHaveDataCache()
	{
		string fileName = this.GetCacheFileName();
		return ES2.Exists(fileName);		
	}
	
	private string GetCacheFileName()
	{
		// The key is the table name followed by the language enum's name, so each language has its
		// own cache entry.
		string fileName = string.Format("CooperationGrade{0}", GameConfig.instance.language.ToString());
		return fileName;
	}
	
}
