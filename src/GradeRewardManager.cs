/*
 * Keeps grade reward rows that are loaded from the "gradereward" asset bundle the first time
 * instance is read and reused after that. Static lookups find a row by creature and grade, by
 * creature id alone, by position, or by the string form of a numbered field. SaveDataCache and
 * LoadDataCache write the array to ES2 as JSON and read it back, under a key that includes the
 * language. A cached copy, once loaded, replaces the bundle data.
 */
using System.Xml.Serialization;
using UnityEngine;
 
public class GradeRewardManager : ScriptableObject
{
	
	static GradeRewardManager _instance;
	
	
	[SerializeField]
	private GradeReward[] _data = new GradeReward[]{};
 

    public static GradeReward GetDataAsGrade(int grade)
    {
        // Passes field number 1 to GetDataWithValue, so the result is the first row whose field 1
        // prints as the same text as grade.
        return GradeRewardManager.GetDataWithValue(1, grade);
    }

	public GradeReward[] data {
		get {
			return _data;
		}
	}
	
	
	public static GradeRewardManager instance {
		get {
			return LoadInstance();
		}
	}

	private static GradeRewardManager LoadInstance() {
		// Unity's == also reports a destroyed instance as null, so in that case the bundle is
		// loaded again.
		if(_instance == null) {
			string assetBundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "gradereward", false);  
			_instance = ResourceManager.LoadResourceFromAssetBundle<GradeRewardManager>(assetBundlePath, "gradereward", false);
		}
		return _instance;
	}

    /// <summary>
    /// 크리처의 특정 grade 에 대한 데이터 타입을 얻어 온다.
    /// </summary>
    /// <param name="creatureID">크리처 ID</param>
    /// <param name="grade">등급</param>
    /// <returns>등급 보상 데이터</returns>
    public static GradeReward GetGradeReward(int creatureID, int grade)
    {
        // Scans the rows in order; both the creature id and the grade must match, and the first
        // such row wins, so any later duplicate of the same pair is never returned.
        foreach(GradeReward data in GradeRewardManager.instance.data)
        {
            if(data.creatureId != creatureID)
            {
                continue;
            }
            if(data.creatureGrade != grade)
            {
                continue;
            }
            return data;
        }
        return null;
    }

    public static GradeReward GetData(int id)
    {
        // Matches on creature id alone, so when a creature has rows for several grades, the one
        // that comes first in the table is returned.
        foreach(GradeReward data in GradeRewardManager.instance.data)
        {
            if(data.creatureId == id)
            {
                return data;
            }
        }
        return null;
    }

    public static GradeReward GetDataAtIndex(int index)
    {
        // An index outside the array, including a negative one, gives null instead of throwing.
        if (index >= 0 && index < GradeRewardManager.instance.data.Length)
        {
            return GradeRewardManager.instance.data[index];
        }
        else
        {
            return null;
        }
    }


    public static GradeReward GetDataWithValue(int fieldNo, object value)
    {
        foreach(GradeReward data in GradeRewardManager.instance.data)
        {
            object fieldObject = data.GetValueAtIndex(fieldNo);
            // Compares text forms, so an int 5 matches a field that holds 5 as another numeric
            // type or as the string "5".
            if(fieldObject.ToString() == value.ToString())
            {
                return data;
            }
        }
        return null;
    }

    public static int GetIndexWithValue(int fieldNo, object value)
    {
        GradeReward[] data = GradeRewardManager.instance.data;
        for(int i = 0; i < data.Length; ++i)
        {
            // Null rows are skipped so that a valid index is still returned for rows after them;
            // -1 means no match.
            if(data[i] == null)
            {
                continue;
            }

            object fieldObject = data[i].GetValueAtIndex(fieldNo);
            if(fieldObject.ToString() == value.ToString())
            {
                return i;
            }
        }
        return -1;
    }
	
	// Cache
	public void SaveDataCache()
	{
		string dataText = UtilFunc.JsonSerialize(_data);
		string fileName = this.GetCacheFileName();
		
		ES2.Save(dataText, fileName);
	}
	
	public void LoadDataCache()
	{
		string fileName = this.GetCacheFileName();
		// If there is no cache for the current language, _data keeps what the bundle supplied.
		if(ES2.Exists(fileName) == false)
		{
			return;
		}

		string dataText = ES2.Load<string>(fileName);
		_data = UtilFunc.JsonDeserialize<GradeReward[]>(dataText);
	}
	
	public bool IsHaveDataCache()
	{
		string fileName = this.GetCacheFileName();
		return ES2.Exists(fileName);		
	}
	
	private string GetCacheFileName()
	{
		// Example: the key for English becomes "GradeRewardEnglish".
		string fileName = string.Format("GradeReward{0}", GameConfig.instance.language.ToString());
		return fileName;
	}
	
}
