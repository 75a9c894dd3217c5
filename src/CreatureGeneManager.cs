/*
 * Serves CreatureGene rows from a ScriptableObject loaded from an asset bundle and kept in a
 * static field. Every static lookup goes through the instance property, which loads on first use.
 * Lookups scan the array linearly by id, by position or by any column value. A per-language ES2
 * cache can replace the array with JSON saved earlier.
 */
using UnityEngine;

public class CreatureGeneManager : ScriptableObject
{
    private static CreatureGeneManager _instance;

    [SerializeField] private CreatureGene[] _data = new CreatureGene[0];


    public CreatureGene[] data
    {
        get
        {
            return _data;
        }
    }

    public static CreatureGeneManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static CreatureGeneManager LoadInstance()
    {
        // Unity's == treats a destroyed object as null, so a destroyed or never-loaded instance
        // triggers a load here. If the load yields null, the next access tries again.
        if (_instance == null)
        {
            string path = ResourceManager.GetAssetBundlePath("/Resources/datatable", "creaturegene", false);
            _instance = ResourceManager.LoadResourceFromAssetBundle<CreatureGeneManager>(path, "creaturegene", false);
        }
        return _instance;
    }

    /// <summary>
    /// Linear scan returning the first row whose geneId equals id, or null when none match. With
    /// duplicate ids, the earliest row wins.
    /// </summary>
    public static CreatureGene GetData(int id)
    {
        foreach(CreatureGene temp in instance.data)
        {
            if (temp.geneId == id) return temp;
        }
        return null;
    }

    public static CreatureGene GetDataAtIndex(int index)
    {
        if (index >= 0 && index < instance.data.Length) return instance.data[index];
        return null;
    }

    public static CreatureGene GetDataWithValue(int fieldNo, object value)
    {
        foreach(CreatureGene temp in instance.data)
        {
            object getValue = temp.GetValueAtIndex(fieldNo);
            // Compares text forms, so a value of 5 or "5" both match a needGene of 5. fieldNo must
            // be 0 or 1, since other indexes give null and ToString is then called on it.
            if (getValue.ToString() == value.ToString()) return temp;
        }
        return null;
    }

    public static int GetIndexWithValue(int fieldNo, object value)
    {
        CreatureGene[] arrDatas = instance.data;
        for (int inx = 0; inx < arrDatas.Length; ++inx)
        {
            if (arrDatas[inx] == null) continue;
            object getValue = arrDatas[inx].GetValueAtIndex(fieldNo);
            if (getValue.ToString() == value.ToString()) return inx;
        }
        return -1;
    }

    public void SaveDataCache()
    {
        string json = UtilFunc.JsonSerialize(_data);
        string cacheFileName = GetCacheFileName();
        ES2.Save(json, cacheFileName);
    }

    public void LoadDataCache()
    {
        string cacheFileName = GetCacheFileName();
        if (ES2.Exists(cacheFileName) == false) return;
        string json = ES2.Load<string>(cacheFileName);
        // Replaces the whole array on this instance, so static lookups see the cached rows from
        // then on. Without a cache file, _data stays as it was.
        _data = UtilFunc.JsonDeserialize<CreatureGene[]>(json);
    }

    public bool IsHaveDataCache()
    {
        string cacheFileName = GetCacheFileName();
        return ES2.Exists(cacheFileName);
    }

    private string GetCacheFileName()
    {
        // One cache per language: a language whose text is X gives the file name CreatureGeneX.
        string fileName = string.Format("CreatureGene{0}", GameConfig.instance.language.ToString());
        return fileName;
    }
}
