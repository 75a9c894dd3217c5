/*
 * Provides skill effect rows from a ScriptableObject loaded once from an asset bundle. Rows are
 * grouped by creature ID or by prefab name into fixed five-slot arrays, or fetched singly by
 * creature ID, index or field value. The array can be cached to an ES2 file kept per language.
 */
using UnityEngine;

public class SkillFxDataManager : ScriptableObject
{
	#region Path
	static SkillFxDataManager _instance;

	[SerializeField]
	SkillFxData[] _data = new SkillFxData[0];
	public SkillFxData[] data { get { return _data; } }
	#endregion


	public static SkillFxData[] GetDataWithcreatureID(int creatureID)
	{
		int idx = 0;
		// Always returns five slots filled in table order; with three matches, slots 0 to 2 hold
		// rows while 3 and 4 stay null, and any match past the fifth is ignored.
		var tempData = new SkillFxData[5]; //player , monster의 경우 idx가 최대 5까지 증가(3 1 1의 경우))
		foreach (var info in instance.data)
		{
			if (info.creatureId == creatureID)
			{
				tempData[idx++] = info;
				if (idx >= 5)
				{
					break;
				}
			}
		}
		return tempData;
	}

	public static SkillFxData[] GetDataWithCreaturePrefabName(string prefabName)
	{
		int idx = 0;
		var tempData = new SkillFxData[5];
		foreach (var info in instance.data)
		{
			// Both names are lowercased, so the prefab match ignores case.
			if (info.creaturePrefeb.ToLower() != prefabName.ToLower())
				continue;

			tempData[idx] = info;
			idx++;
			if (idx == 5)
				break;
		}
		return tempData;
	}
		
	#region Instance
	public static SkillFxDataManager instance { get { return LoadInstance(); } }


	private static SkillFxDataManager LoadInstance()
	{
		if (_instance == null)
		{
            var path = ResourceManager.GetAssetBundlePath("/Resources/datatable", "skillfxdata");
            _instance = ResourceManager.LoadResourceFromAssetBundle<SkillFxDataManager>(path, "skillfxdata");
        }
		return _instance;
	}

	public static SkillFxData GetData(int id)
	{
		foreach (var info in instance.data)
		{
			// Returns only the first row for the creature, while GetDataWithcreatureID collects up
			// to five.
			if (info.creatureId == id)
				return info;
		}
		return null;
	}
	public static SkillFxData GetDataAtIndex(int index)
	{
		// An out-of-range index gives null instead of throwing.
		if (index >= 0 && index < instance.data.Length)
			return instance.data[index];
		return null;
	}
	public static SkillFxData GetDataWithValue(int fieldNo, object value)
	{
		foreach (var info in instance.data)
		{
			object curValue = info.GetValueAtIndex(fieldNo);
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
		// Serializes the current array to JSON and stores it under the language-specific name that
		// LoadDataCache reads back.
		string data = UtilFunc.JsonSerialize(_data);
		string fileName = GetCacheFileName();
		ES2.Save(data, fileName);
	}
	public void LoadDataCache()
	{
		string fileName = GetCacheFileName();
		if (!ES2.Exists(fileName))
			return;

		string data = ES2.Load<string>(fileName);
		_data = UtilFunc.JsonDeserialize<SkillFxData[]>(data);
	}
	public bool IsHaveDataCache()
	{
		string fileName = GetCacheFileName();
		return ES2.Exists(fileName);
	}
	private string GetCacheFileName()
	{
		string fileName = string.Format("SkillFxData{0}", GameConfig.instance.language.ToString());
		return fileName;
	}
	#endregion
}
