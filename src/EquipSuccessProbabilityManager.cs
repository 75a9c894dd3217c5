/*
 * Serves equipment enchant rows from a ScriptableObject that the instance property loads from an
 * asset bundle on first use and then keeps. All lookups read that loaded instance: by enchant
 * level and grade for a gold cost, by array index, or by a field value compared as text. The rows
 * can be written to and restored from an ES2 cache kept per language.
 */
using UnityEngine;

public class EquipSuccessProbabilityManager : ScriptableObject
{
	#region Path
	static EquipSuccessProbabilityManager _instance;

	[SerializeField]
	EquipSuccessProbability[] _data = new EquipSuccessProbability[0];
	public EquipSuccessProbability[] data { get { return _data; } }

	#endregion
	//해당 강화단계에 맞는 row를 리턴도 하는데 그 row의 강화비용 정보중 등급에 해당하는 강화비용 int를 전달 한다.
	public EquipSuccessProbability GetEquipUpradeTable(int enchantCount, int equipGrade, out int cost)
	{
		// Uses the loaded singleton's rows, not this object's own, and stops at the first row
		// whose level matches; an unknown grade hits the default and the scan goes on. Example:
		// level 3 and grade 2 return the first level-3 row, with its goldCost2 cast to int.
		foreach (var info in instance.data)
		{
			//데이터테이블 관련, baseEquipEnchant정보가 강화단계 정보 ex) bas +0 +1 ... 0 1 
			if (enchantCount != info.baseEquipEnchant)
				continue;
			//등급이 6가지 ( 노말 매직 레어 유니크 레전더리 어센던트 )
			switch (equipGrade)
			{
			case 1:
				cost = (int)info.goldCost;
				return info;

			case 2:
				cost = (int)info.goldCost2;
				return info;

			case 3:
				cost = (int)info.goldCost3;
				return info;

			case 4:
				cost = (int)info.goldCost4;
				return info;

			case 5:
				cost = (int)info.goldCost5;
				return info;

			case 6:
				cost = (int)info.goldCost6;
				return info;

			default:
				break;
			}
		}
		// Reached when no row matched or no grade case applied, so callers get null and a cost of
		// 0.
		cost = 0;
		return null;
	}

	#region Instance
	public static EquipSuccessProbabilityManager instance { get { return LoadInstance(); } }

	private static EquipSuccessProbabilityManager LoadInstance()
	{
		if (_instance == null)
		{
            var path = ResourceManager.GetAssetBundlePath("/Resources/datatable", "equipsuccessprobability");
            _instance = ResourceManager.LoadResourceFromAssetBundle<EquipSuccessProbabilityManager>(path, "equipsuccessprobability");
		}
		return _instance;
	}



	public static EquipSuccessProbability GetDataAtIndex(int index)
	{
		if (index >= 0 && index < instance.data.Length)
			return instance.data[index];
		return null;
	}
	public static EquipSuccessProbability GetDataWithValue(int fieldNo, object value)
	{
		foreach (var info in instance.data)
		{
			object curValue = info.GetValueAtIndex(fieldNo);
			// Compares text forms, so an int 5 and the string "5" match, and the first matching
			// row wins.
			if (curValue.ToString() == value.ToString())
				return info;
		}
		return null;
	}
	public static int GetIndexWithValue(int fieldNo, object value)
	{
		var datas = instance.data;
		for (int i = 0; i < datas.Length; ++i)
		{
			if (datas[i] == null)
				continue;

			object curValue = datas[i].GetValueAtIndex(fieldNo);
			if (curValue.ToString() == value.ToString())
				return i;
		}
		return -1;
	}
	public void SaveDataCache()
	{
		string data = UtilFunc.JsonSerialize(_data);
		string fileName = GetCacheFileName();
		ES2.Save(data, fileName);
	}
	public void LoadDataCache()
	{
		string fileName = GetCacheFileName();
		// A missing cache file leaves the current rows as they are; otherwise the whole array is
		// replaced.
		if (!ES2.Exists(fileName))
			return;

		string data = ES2.Load<string>(fileName);
		_data = UtilFunc.JsonDeserialize<EquipSuccessProbability[]>(data);
	}
	public bool IsHaveDataCache()
	{
		string fileName = GetCacheFileName();
		return ES2.Exists(fileName);
	}
	private string GetCacheFileName()
	{
		string fileName = string.Format("EquipSuccessProbability{0}", GameConfig.instance.language.ToString());
		return fileName;
	}
	#endregion
}
