/*
 * Holds the face table as a ScriptableObject that is loaded once from the datatable asset bundle
 * and reached through the static instance property. Each row ties a face illustration name to up
 * to four emotion icons, and each icon has an x and a y position. GetFaceData finds the row for an
 * illustration. FillFaceData writes one icon slot into a row, and GetFaceName and GetFacePosition
 * read a slot back; the writer counts slots from 0 and the readers count from 1. The generic
 * lookups compare any field as text, and the cache methods save or restore the array as
 * per-language JSON.
 */
using UnityEngine;
using System;

public class FaceDataManager : ScriptableObject
{
    /// <summary>
    /// Stays null until the first access to instance. If the load result is null, the next access
    /// retries.
    /// </summary>
    static FaceDataManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private FaceData[] _data = new FaceData[0];

    // PROPERTIES ===================================================
    public FaceData[] data { get { return _data; } }

    public static FaceDataManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static FaceDataManager LoadInstance()
    {
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<FaceDataManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "facedata", false), "facedata", false);

        return _instance;
    }

    // FUNCTIONS =======================================================
    // Common-----------------------------------
    public static FaceData GetDataAtIndex(int index)
    {
        if (index >= 0 && index < instance.data.Length)
        {
            return instance.data[index];
        }

        return null;
    }

    public static FaceData GetDataWithValue(int fieldNo, object value)
    {
        foreach (FaceData data in instance.data)
        {
            // The comparison uses ToString output, so an int field of 6 matches a value of 6 or
            // "6". The first matching row is returned.
            object dataVal = data.GetValueAtIndex(fieldNo);

            if (dataVal.ToString() == value.ToString())
            {
                return data;
            }
        }

        return null;
    }

    /// <summary>
    /// fieldNo: 어떤 항목으로, 
    /// value : 항목값으로 행을 검색해서 인덱스 리턴. 못찾았으면 -1
    /// </summary>
    public static int GetIndexWithValue(int fieldNo, object value)
    {
        for (int i = 0; i < instance.data.Length; ++i)
        {
            FaceData data = instance.data[i];
            // Null rows are skipped here, so a hole in the array does not stop the index search.
            if (data == null)
                continue;

            object dataVal = data.GetValueAtIndex(fieldNo);

            if (dataVal.ToString() == value.ToString())
            {
                return i;
            }
        }

        return -1;
    }

    public FaceData GetFaceData(string baseIllustName)
    {
        // Reads the singleton's array even when called on another FaceDataManager object. Returns
        // the first row whose faceillust equals baseIllustName exactly, or null when none does.
        for(int i = 0; i < instance.data.Length; ++i)
        {
            FaceData data = instance.data[i];
            if(data.faceillust.Equals(baseIllustName))
            {
                return data;
            }
        }
        return null;
    }

    /// <param name="index">0~3</param>
    public void FillFaceData(FaceData data, int index, string iconName, Vector3 position)
    {
        {
            // Only x and y are stored and position.z is dropped, so GetFacePosition later reports
            // z as 0.
            float x = position.x;
            float y = position.y;

            // Index 0 fills the emo1 slot, which GetFaceName and GetFacePosition read with index
            // 1. An index outside 0 to 3 leaves the row unchanged.
            switch (index)
            {
                case 0:
                    data.emo1 = iconName;
                    data.emo1x = x;
                    data.emo1y = y;
                    break;
                case 1:
                    data.emo2 = iconName;
                    data.emo2x = x;
                    data.emo2y = y;
                    break;
                case 2:
                    data.emo3 = iconName;
                    data.emo3x = x;
                    data.emo3y = y;
                    break;
                case 3:
                    data.emo4 = iconName;
                    data.emo4x = x;
                    data.emo4y = y;
                    break;
                default:
                    break;
            }
        }
    }

    public string GetFaceName(FaceData data, int index) // 1 ~ 4 !
    {
        if (data == null)
            return string.Empty;

        // Slots are numbered 1 to 4 here, one above FillFaceData's numbering. Any other index
        // gives an empty string.
        switch (index)
        {
            case 1:
                return data.emo1;
            case 2:
                return data.emo2;
            case 3:
                return data.emo3;
            case 4:
                return data.emo4;
            default:
                return string.Empty;
        }
    }

    public Vector3 GetFacePosition(FaceData data, int index) // 1 ~ 4 !
    {
        // Starts at zero, so a null row or an index outside 1 to 4 returns (0, 0, 0).
        Vector3 retVal = Vector3.zero;

        if (data == null)
            return retVal;

        switch (index)
        {
            case 1:
                retVal.x = data.emo1x;
                retVal.y = data.emo1y;
                break;
            case 2:
                retVal.x = data.emo2x;
                retVal.y = data.emo2y;
                break;
            case 3:
                retVal.x = data.emo3x;
                retVal.y = data.emo3y;
                break;
            case 4:
                retVal.x = data.emo4x;
                retVal.y = data.emo4y;
                break;
            default:
                break;
        }
        return retVal;
    }

    // Cache-------------------------------------
    public void SaveDataCache()
    {
        string jsonStr = UtilFunc.JsonSerialize(_data);
        string fileName = GetCacheFileName();

        ES2.Save(jsonStr, fileName);
    }

    public void LoadDataCache()
    {
        string fileName = GetCacheFileName();

        if (ES2.Exists(fileName))
        {
            string jsonStr = ES2.Load<string>(fileName);

            // Overwrites the bundle rows only when this language's cache file exists.
            _data = UtilFunc.JsonDeserialize<FaceData[]>(jsonStr);
        }
    }

    public bool IsHaveDataCache()
    {
        string fileName = GetCacheFileName();

        return ES2.Exists(fileName);
    }

    private string GetCacheFileName()
    {
        // The current language is appended to the name, so each language has a separate cache.
        string retVal = string.Format("FaceData{0}", GameConfig.instance.language.ToString());
        return retVal;
    }
}
