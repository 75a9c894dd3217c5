#if !(UNITY_EDITOR || UNITY_STANDALONE)
#endif

using UnityEngine;

public class CreatureRebirthManager : ScriptableObject {
	[SerializeField]
	CreatureRebirth[] _data = new CreatureRebirth[0];
	public CreatureRebirth[] data { get { return _data; } }

	static CreatureRebirthManager _instance;
	public static CreatureRebirthManager instance { get { return LoadInstance(); } }
	static CreatureRebirthManager LoadInstance() {
		if (_instance == null) {
			string path = ResourceManager.GetAssetBundlePath("/Resources/datatable", "creaturerebirth", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<CreatureRebirthManager>(path, "creaturerebirth", false);
		}
		return _instance;
	}

	public static CreatureRebirth GetData(int id) {
		foreach (CreatureRebirth data in CreatureRebirthManager.instance.data) {
			if (data.creatureId == id) {
				return data;
			}
		}
		return null;
	}
	#region 다음 환생을 위해 필요한 데이터 요구사항
	// 다음 환생을 위해 '현재 crrentRebirthCount'를 기준으로 다음 데이터를 체크한다.
    public static CreatureRebirth GetRebirthData(int rebirthCount, int creatureID) {
		int nextGrade = rebirthCount + 1;

		foreach (var data in instance.data) {
			if (data.grade != nextGrade)
				continue;

			if (data.creatureId != creatureID)
				continue;

			return data;
		}
		
		return null;
	}

	public static int GetCreatureIDAsRebirth(int rebirthCount, int creatureID) {

		foreach (var data in instance.data) {
			if (GameRule.IsSameCreature(data.creatureId, creatureID)) {
				// 0번의 환생 횟수는 '1'로 치환
				if (rebirthCount == 0) {
					if (rebirthCount + 1 == data.grade)
						return data.creatureId;

				} else 
				if (data.grade == rebirthCount) {
					// CreatureID를 Return.
					return data.creatureId2;
				}
			}
		}

		// 해당 되는 환생 데이터가 없다
		return -1;
	}

	public static int GetMaterialIDAtIndex(CreatureRebirth data, int index) {

		switch (index) {
			case 0:
				return data.monsterId1;
			case 1:
				return data.monsterId2;
			case 2:
				return data.monsterId3;
		}

		// Not Found
		return -1;
	}
    #endregion
    public static CreatureRebirth GetDataAtIndex(int index) {
		if (index >= 0 && index < CreatureRebirthManager.instance.data.Length) {
			return CreatureRebirthManager.instance.data[index];
		}
		return null;
	}

	public static CreatureRebirth GetDataWithValue(int fieldNo, object value) {
		foreach (CreatureRebirth data in CreatureRebirthManager.instance.data) {
			object fieldValue = data.GetValueAtIndex(fieldNo);
			if (fieldValue.ToString() == value.ToString()) {
				return data;
			}
		}
		return null;
	}

	public static int GetIndexWithValue(int fieldNo, object value) {
		CreatureRebirth[] dataList = CreatureRebirthManager.instance.data;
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
		_data = UtilFunc.JsonDeserialize<CreatureRebirth[]>(jsonString);
	}

	public bool IsHaveDataCache() {
		string cacheFileName = GetCacheFileName();
		return ES2.Exists(cacheFileName);
	}

	string GetCacheFileName() {
		string fileName = string.Format("CreatureRebirth{0}", GameConfig.instance.language.ToString());
		return fileName;
	}
}
