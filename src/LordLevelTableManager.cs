#if !(UNITY_EDITOR || UNITY_STANDALONE)
#endif

using UnityEngine;

public class LordLevelTableManager : ScriptableObject {
	[SerializeField]
	LordLevelTable[] _data = new LordLevelTable[0];
	public LordLevelTable[] data { get { return _data; } }

	static LordLevelTableManager _instance;
	public static LordLevelTableManager instance { get { return LoadInstance(); } }
	static LordLevelTableManager LoadInstance() {
		if (_instance == null) {
			string path = ResourceManager.GetAssetBundlePath("/Resources/datatable", "lordleveltable", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<LordLevelTableManager>(path, "lordleveltable", false);
		}
		return _instance;
	}

    public static LordLevelTable GetTableAsExpectationLevel(int curEXP) {
		foreach (var data in instance.data) {
			if (data.totalExp > curEXP) {
				return data;
			}
		}
		
		return null;
    }

    public static LordLevelTable GetDataAtIndex(int index) {
		if (index >= 0 && index < LordLevelTableManager.instance.data.Length) {
			return LordLevelTableManager.instance.data[index];
		}
		return null;
	}

	public static LordLevelTable GetDataWithValue(int fieldNo, object value) {
		foreach (LordLevelTable data in LordLevelTableManager.instance.data) {
			object fieldValue = data.GetValueAtIndex(fieldNo);
			if (fieldValue.ToString() == value.ToString()) {
				return data;
			}
		}
		return null;
	}

	public static int GetIndexWithValue(int fieldNo, object value) {
		LordLevelTable[] dataList = LordLevelTableManager.instance.data;
		for (int i = 0; i < dataList.Length; ++i) {
			if (dataList[i] == null) {
				continue;
			}
			object fieldValue = dataList[i].GetValueAtIndex(fieldNo);
			if (fieldValue.ToString() == value.ToString()) {
				return i;
			}
		}
		return -1;
	}

	public void SaveDataCache() {
		string jsonString = UtilFunc.JsonSerialize(_data);
		string cacheFileName = GetCacheFileName();

		ES2.Save(jsonString, cacheFileName);
	}

	public void LoadDataCache() {
		string cacheFileName = GetCacheFileName();
		if (!ES2.Exists(cacheFileName)) {
			return;
		}
		string jsonString = ES2.Load<string>(cacheFileName);
		_data = UtilFunc.JsonDeserialize<LordLevelTable[]>(jsonString);
	}

	public bool IsHaveDataCache() {
		string cacheFileName = GetCacheFileName();
		return ES2.Exists(cacheFileName);
	}

	string GetCacheFileName() {
		string fileName = string.Format("LordLevelTable{0}", GameConfig.instance.language.ToString());
		return fileName;
	}
}
