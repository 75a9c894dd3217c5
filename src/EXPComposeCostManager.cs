#if !(UNITY_EDITOR || UNITY_STANDALONE)
#endif

using UnityEngine;

public class EXPComposeCostManager : ScriptableObject {
	[SerializeField]
	EXPComposeCost[] _data = new EXPComposeCost[0];
	public EXPComposeCost[] data { get { return _data; } }

	static EXPComposeCostManager _instance;
	public static EXPComposeCostManager instance { get { return LoadInstance(); } }
	static EXPComposeCostManager LoadInstance() {
		if (_instance == null) {
			string path = ResourceManager.GetAssetBundlePath("/Resources/datatable", "expcomposecost", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<EXPComposeCostManager>(path, "expcomposecost", false);
		}
		return _instance;
	}

    public static int GetEXPComposeCost(int creatureLevel) {
        var data = EXPComposeCostManager.GetDataWithValue(0, creatureLevel);
        if (data == null) {
            return 0;
        }

        int gold = data.needGold;
        gold -= Mathf.CeilToInt(gold * LordUserManager.instance.lordData.lordMasteryPower.needGoldReduceRateInComposeCreature);

        return gold;
    }

    public static EXPComposeCost GetDataAtIndex(int index) {
		if (index >= 0 && index < EXPComposeCostManager.instance.data.Length) {
			return EXPComposeCostManager.instance.data[index];
		}
		return null;
	}

	public static EXPComposeCost GetDataWithValue(int fieldNo, object value) {
		foreach (EXPComposeCost data in EXPComposeCostManager.instance.data) {
			object fieldValue = data.GetValueAtIndex(fieldNo);
			if (fieldValue.ToString() == value.ToString()) {
				return data;
			}
		}
		return null;
	}

	public static int GetIndexWithValue(int fieldNo, object value) {
		EXPComposeCost[] dataList = EXPComposeCostManager.instance.data;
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
		_data = UtilFunc.JsonDeserialize<EXPComposeCost[]>(jsonString);
	}

	public bool IsHaveDataCache() {
		string cacheFileName = GetCacheFileName();
		return ES2.Exists(cacheFileName);
	}

	string GetCacheFileName() {
		string fileName = string.Format("EXPComposeCost{0}", GameConfig.instance.language.ToString());
		return fileName;
	}
}
