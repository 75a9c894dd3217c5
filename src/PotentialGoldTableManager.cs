#if !(UNITY_EDITOR || UNITY_STANDALONE)
#endif

using UnityEngine;

public class PotentialGoldTableManager : ScriptableObject {
	[SerializeField]
	PotentialGoldTable[] _data = new PotentialGoldTable[0];
	public PotentialGoldTable[] data { get { return _data; } }

	static PotentialGoldTableManager _instance;
	public static PotentialGoldTableManager instance { get { return LoadInstance(); } }
	static PotentialGoldTableManager LoadInstance() {
		if (_instance == null) {
			string path = ResourceManager.GetAssetBundlePath("/Resources/datatable", "potentialgoldtable", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<PotentialGoldTableManager>(path, "potentialgoldtable", false);
		}
		return _instance;
	}

    public static void GetGradeComposeCost(int potentialPhase, out int costManaStone) {
        PotentialGoldTable data = GetDataWithValue(0, potentialPhase);

        if (data == null) {
            costManaStone = 0;
            return;
        } else
        costManaStone = data.manastone;
    }

    public static PotentialGoldTable GetDataAtIndex(int index) {
		if (index >= 0 && index < PotentialGoldTableManager.instance.data.Length) {
			return PotentialGoldTableManager.instance.data[index];
		}
		return null;
	}

	public static PotentialGoldTable GetDataWithValue(int fieldNo, object value) {
		foreach (PotentialGoldTable data in PotentialGoldTableManager.instance.data) {
			object fieldValue = data.GetValueAtIndex(fieldNo);
			if (fieldValue.ToString() == value.ToString()) {
				return data;
			}
		}
		return null;
	}

	public static int GetIndexWithValue(int fieldNo, object value) {
		PotentialGoldTable[] dataList = PotentialGoldTableManager.instance.data;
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
		_data = UtilFunc.JsonDeserialize<PotentialGoldTable[]>(jsonString);
	}

	public bool IsHaveDataCache() {
		string cacheFileName = GetCacheFileName();
		return ES2.Exists(cacheFileName);
	}

	string GetCacheFileName() {
		string fileName = string.Format("PotentialGoldTable{0}", GameConfig.instance.language.ToString());
		return fileName;
	}
}
