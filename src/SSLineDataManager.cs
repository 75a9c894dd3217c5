/*
 * Keeps subscene line rows loaded from an asset bundle chosen by language, and falls back to the
 * English bundle when the bundle for the configured language does not load. The loaded instance
 * subscribes OnUnload to the language-change event. When that event fires, the instance is
 * dropped, unused assets are freed and LoadInstance runs again for the new language.
 * GetSubSceneLineData expects the rows of one subscene to sit next to each other and returns only
 * that run. Lookups by id, position or field value and the ES2 JSON cache are keyed by language as
 * well.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
 
public class SSLineDataManager : ScriptableObject
{
	
	static SSLineDataManager _instance;
	
	
	[SerializeField]
	private SSLineData[] _data = new SSLineData[]{};
 
    /// <summary>
    /// Reads from the shared instance rather than from this object's own _data.
    /// </summary>
    public SSLineData[] GetSubSceneLineData( int elementID )
    {
        // After the first matching row, the first row that does not match ends the scan, so only
        // the first run of rows is returned. Example: subscene ids 4,7,7,9,7 with elementID 7 give
        // two rows.
        bool isStartPoint = false;
        List<SSLineData> lstLineData = new List<SSLineData>();
        foreach ( SSLineData lineData in SSLineDataManager.instance.data )
        {
            if ( lineData.subsceneId == elementID )
            {
                isStartPoint = true;
                lstLineData.Add( lineData );
            }

            if( isStartPoint && lineData.subsceneId != elementID )
            {
                break;
            }
        }

        // Gives an empty array when no row matches.
        return lstLineData.ToArray();
    }

	public SSLineData[] data {
		get {
			return _data;
		}
	}
	
	
	public static SSLineDataManager instance {
		get {
            return LoadInstance();
		}
    }

    private static SSLineDataManager LoadInstance()
    {
        if (_instance == null) 
        {
            _instance = CreateInstanceWithLanguage(GameConfig.instance.language);

            // If the bundle for the configured language cannot be loaded, the English bundle is
            // tried next; if that also fails, null is returned.
            if (_instance == null)
            {
                _instance = CreateInstanceWithLanguage(VALRITOLanguage.English);
            }

            if (_instance != null)
            {
                // Subscribes only when a new instance is created; OnUnload removes the handler
                // before clearing, so handlers do not pile up over repeated language changes.
                EventGenerator.instance.OnUpdateLanguage += _instance.OnUnload;
            }
        }

        return _instance;
    }

    private static SSLineDataManager CreateInstanceWithLanguage(VALRITOLanguage language)
    {
        // Korean uses the plain bundle name, and every other language adds the enum name; for
        // example, English loads "sslinedataEnglish".
        string bundleName = (language == VALRITOLanguage.Korean) ? "sslinedata" : "sslinedata" + language.ToString();
        string assetBundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", bundleName, false);
        return ResourceManager.LoadResourceFromAssetBundle<SSLineDataManager>(assetBundlePath, bundleName, false);
    }

    public static SSLineData GetData(int id)
    {
        foreach(SSLineData data in SSLineDataManager.instance.data)
        {
            if(data.ssLineId == id)
            {
                return data;
            }
        }
        return null;
    }

    public static SSLineData GetDataAtIndex(int index)
    {
        if (index >= 0 && index < SSLineDataManager.instance.data.Length)
        {
            return SSLineDataManager.instance.data[index];
        }
        else
        {
            return null;
        }
    }


    public static SSLineData GetDataWithValue(int fieldNo, object value)
    {
        foreach(SSLineData data in SSLineDataManager.instance.data)
        {
            object fieldObject = data.GetValueAtIndex(fieldNo);
            if(fieldObject.ToString() == value.ToString())
            {
                return data;
            }
        }
        return null;
    }

    public static int GetIndexWithValue(int fieldNo, object value)
    {
        SSLineData[] data = SSLineDataManager.instance.data;
        for(int i = 0; i < data.Length; ++i)
        {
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
    
    private void OnUnload()
    {
        // The handler is removed and the singleton cleared first, so the LoadInstance call below
        // finds null and loads the bundle for the new language, subscribing the new instance.
        if (_instance != null)
        {
            EventGenerator.instance.OnUpdateLanguage -= _instance.OnUnload;
            _instance = null;
            // Asks Unity to free assets that are no longer referenced, such as the table that was
            // just released.
            Resources.UnloadUnusedAssets();
        }

        // Loads again at once so the next lookup already sees data for the new language.
        LoadInstance();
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
		if(ES2.Exists(fileName) == false)
		{
			return;
		}

		string dataText = ES2.Load<string>(fileName);
		// If there is no cache file for the current language, the data from the bundle is left as
		// it is.
		_data = UtilFunc.JsonDeserialize<SSLineData[]>(dataText);
	}
	
	public bool IsHaveDataCache()
	{
		string fileName = this.GetCacheFileName();
		return ES2.Exists(fileName);		
	}
	
	private string GetCacheFileName()
	{
		// The key is built from the configured language, so switching languages reads and writes a
		// separate cache entry.
		string fileName = string.Format("SSLineData{0}", GameConfig.instance.language.ToString());
		return fileName;
	}
	
}
