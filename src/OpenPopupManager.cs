/*
 * Loads the popup table once from the "openpopup" asset bundle, on first use of instance, and
 * keeps it in a static field. Its rows can be looked up by array index, by the text of one field,
 * or by popup tag plus dungeon condition. The rows can also be saved to an ES2 file and read back
 * from it. That file's name carries the current language. LoadDataCache replaces the rows from the
 * bundle only when such a file exists.
 */
using UnityEngine;

public class OpenPopupManager : ScriptableObject
{
    public OpenPopup[] data { get { return _data; } }
    [SerializeField] OpenPopup[] _data = new OpenPopup[0];

    public OpenPopup GetDataDungeonIndex(int dungeonID, int type) 
    {
        // Second condition value that a row may match. It stays -1, and so matches only rows whose
        // popupCondition is -1, unless the branch below changes it.
        int guildRaidEx = -1;
        if(type == (int)OpenPopup.PopupType.DUNGEON_LEARN)
        {
            if(GameRule.instance.IsGuildRaidDungeon( dungeonID ) == true)
            {
                // For DUNGEON_LEARN on a guild raid dungeon, a row whose condition is 400010 also
                // matches. For example, guild raid dungeon 7 matches a row with condition 7 or
                // 400010, whichever comes first in the array.
                guildRaidEx = 400010;
            }
        }
        
        // Linear scan that returns the first row, in array order, whose tag equals type and whose
        // condition matches. It returns null when no row matches.
        foreach ( var data in this.data ) 
        {
            if(data.popupTag == type) 
            {
                if (data.popupCondition == dungeonID || data.popupCondition == guildRaidEx) 
                {
                    return data;
                }
            }
         }
        
        return null;
    }

    // for singleton
    private static OpenPopupManager _instance;
    public  static OpenPopupManager instance { get { return LoadInstance(); } }
    private static OpenPopupManager LoadInstance()
    {
        // The table is loaded once, and later calls return the cached object. If loading yields
        // null, the next access tries to load it again.
        if (_instance == null) {
            const string bundleBaseName = "openpopup";
            string bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", bundleBaseName, false);
            _instance = ResourceManager.LoadResourceFromAssetBundle<OpenPopupManager>(bundlePath, bundleBaseName, false);
        }
        return _instance;
    }

    // common method
    static public OpenPopup GetDataAtIndex(int index)
    {
        // An index that is negative or past the end returns null instead of throwing.
        return ((index >= 0) && (index < instance.data.Length)) ? instance.data[index] : null;
    }
    
    static public OpenPopup GetDataWithValue(int fieldNo, object value)
    {
        foreach (OpenPopup data in instance.data)
        {
            object cellValue = data.GetValueAtIndex(fieldNo);
            // Values are compared by their ToString text, so an int 5 matches a cell whose value
            // prints as "5".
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
            // Null rows are skipped, and the result is still the row's position in the full array.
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

    public void SaveDataCache()
    {
        var rawData = UtilFunc.JsonSerialize(_data);

        var fileName = GetCacheFileName();
        ES2.Save(rawData, fileName);
    }

    public void LoadDataCache()
    {
        var fileName = GetCacheFileName();
        // When no cache file exists, _data is left as it was.
        if (ES2.Exists(fileName) == false)
            return;

        var rawString = ES2.Load<string>(fileName);
        _data = UtilFunc.JsonDeserialize<OpenPopup[]>(rawString);
    }
    
    public bool IsHaveDataCache()
    {
        var fileName = GetCacheFileName();
        return ES2.Exists(fileName);
    }

    string GetCacheFileName()
    {
        // The language's ToString text is appended, so each language keeps its own cache file.
        var fileName = string.Format("OpenPopup{0}", GameConfig.instance.language.ToString());
        return fileName;
    }
}
