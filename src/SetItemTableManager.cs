/*
 * Loads set item rows for the current language from an asset bundle and falls back to the English
 * bundle if that load returns null. A language change event makes OnUnload drop the loaded table
 * and load it again. GetDataByIdAndCount finds a row by set group and parts count, and
 * GetSetBonusString uses that row to turn one bonus slot into skill text. GetSetKindCount counts
 * the distinct armor set groups that are not hidden by the equip hide table. The rows can also be
 * saved to and loaded from an ES2 cache file named per language.
 */
using UnityEngine;
using System.Collections.Generic;

public class SetItemTableManager : ScriptableObject
{
    public SetItemTable[] data { get { return _data; } }
    [SerializeField] SetItemTable[] _data = new SetItemTable[0];

    public  SetItemTable GetDataByIdAndCount(int setGroupId, int setPartsCount)
    {
        // Array.Find returns the first row with both the group id and the parts count, or null if
        // there is none.
        return System.Array.Find(this.data, e =>
            e.setgroupid == setGroupId &&
            e.setitemNum == setPartsCount
        );
    }

    // for singleton
    private static SetItemTableManager _instance;
    public  static SetItemTableManager   instance { get { return LoadInstance(); } }
    private static SetItemTableManager LoadInstance()
    {
        if (_instance == null) {
            _instance = CreateInstanceWithLanguage(GameConfig.instance.language);
            if (_instance == null) {
                // If the bundle for the configured language gives nothing, the English table is
                // loaded instead.
                _instance = CreateInstanceWithLanguage(VALRITOLanguage.English);
            }

            if (_instance != null) {
                // Subscribing here lets a language change clear this instance and reload the
                // table.
                EventGenerator.instance.OnUpdateLanguage += _instance.OnUnload;
            }
        }
        return _instance;
    }

    static SetItemTableManager CreateInstanceWithLanguage(VALRITOLanguage language)
    {
        // Korean uses the bare base name. Every other language appends its name, so English gives
        // "setitemtableEnglish".
        var baseFilename = (language == VALRITOLanguage.Korean)
            ? "setitemtable"
            : "setitemtable" + language.ToString();

        var bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", baseFilename, false);
        return ResourceManager.LoadResourceFromAssetBundle<SetItemTableManager>(bundlePath, baseFilename, false);
    }

    // common method
    static public SetItemTable GetDataAtIndex(int index)
    {
        return ((index >= 0) && (index < instance.data.Length)) ? instance.data[index] : null;
    }

    static public SetItemTable GetDataWithValue(int fieldNo, object value)
    {
        foreach (SetItemTable data in instance.data)
        {
            object cellValue = data.GetValueAtIndex(fieldNo);
            if (cellValue.ToString() == value.ToString())
            {
                return data;
            }
        }

        return null;
    }

    static public int GetIndexWithValue(int fieldNo, object value)
    {
        for (int i = 0; i < instance.data.Length; ++i)
        {
            if (instance.data[i] == null)
                continue;

            object cellValue = instance.data[i].GetValueAtIndex(fieldNo);
            if (cellValue.ToString() == value.ToString())
            {
                return i;
            }
        }

        return -1;
    }

    void OnUnload()
    {
        if (_instance != null) {
            // The old handler is removed before the instance is cleared. Without this, the reload
            // would add a second subscription.
            EventGenerator.instance.OnUpdateLanguage -= _instance.OnUnload;

            _instance = null;
            // Frees assets that the dropped table no longer references.
            Resources.UnloadUnusedAssets();
        }

        // LoadInstance picks the new language and subscribes the new instance.
        LoadInstance(); // load instance using changed language
    }

    public void SaveDataCache()
    {
        var rawData = UtilFunc.JsonSerialize(_data);

        var fileName = GetCacheFileName();
        ES2.Save(rawData, fileName);
    }

    public void LoadDataCache()
    {
        var fileName = GetCacheFileName();
        if (ES2.Exists(fileName) == false)
            return;

        var rawString = ES2.Load<string>(fileName);
        _data = UtilFunc.JsonDeserialize<SetItemTable[]>(rawString);
    }
    
    public bool IsHaveDataCache()
    {
        var fileName = GetCacheFileName();
        return ES2.Exists(fileName);
    }

    string GetCacheFileName()
    {
        var fileName = string.Format("SetItemTable{0}", GameConfig.instance.language.ToString());
        return fileName;
    }

    public string GetSetBonusString(int setEquipGroupID, int setPartsCount, int setBonusIndex)
    {
        // An invalid group id returns an empty string before any lookup is made.
        if (Global.IsInvalidValue(setEquipGroupID))
            return string.Empty;

        var setCountData = instance.GetDataByIdAndCount(setEquipGroupID, setPartsCount);
        if (setCountData == null)
            return string.Empty;

        var skillData = -1;
        // setBonusIndex 0 to 3 selects setSkillid01 to setSkillid04. For example, index 2 reads
        // setSkillid03. Any other index leaves -1 in place.
        switch (setBonusIndex)
        {
            case 0: skillData = setCountData.setSkillid01; break;
            case 1: skillData = setCountData.setSkillid02; break;
            case 2: skillData = setCountData.setSkillid03; break;
            case 3: skillData = setCountData.setSkillid04; break;
        }

        // An empty string is returned for an out-of-range index or for a slot that holds -1.
        if (skillData == -1)
            return string.Empty;

        // An empty string is also returned when the skill id has no skill data.
        var pData = SkillDataManager.GetData(skillData);
        if (pData == null)
            return string.Empty;

        return SkillStringManager.SkillString(pData, -1, 1);
    }

    public static int GetSetKindCount()
    {
        List<int> setgroupids = new List<int>();
        for (int i = 0; i < instance.data.Length; ++i)
        {
            SetItemTable data = instance.data[i];
            if (Global.IsInvalidValue(data.setgroupid))
                continue;

            // Only armor rows are counted.
            if (data.equipType != (int)WorkType.ARMOR)
                continue;

            if (!Global.IsInvalidValue(data.setgroupid))
            {
                // The group id is passed through DataFunc.ConverHexToDec and looked up by field 0
                // of EquipHideTable. Groups whose hide row has collection 1 are left out.
                EquipHideTable ehdata = EquipHideTableManager.GetDataWithValue(0, DataFunc.ConverHexToDec(data.setgroupid));
                if (ehdata != null && ehdata.collection == 1)
                    continue;
            }

            // Each group is counted once. Armor rows in groups A, A and B give 2.
            if (!setgroupids.Contains(data.setgroupid))
                setgroupids.Add(data.setgroupid);
        }

        var cnt = setgroupids.Count;
        setgroupids.Clear();
        return cnt;
    }
}
