/*
 * Loads the creature table on first access from the asset bundle for the configured language,
 * falls back to the English bundle if that load gives null, and caches the result in a static
 * field. When the language changes, the cached table unsubscribes itself and clears the cache, so
 * the next access reloads in the new language. GetData scans the rows in order and returns the
 * first match, or null when no id matches or no table loaded.
 */
using UnityEngine;

/// <summary>
/// Creature table: the creatures and monsters by id (the grade is the id's lowest hex digit).
/// </summary>
public class CreatureDataManager : ScriptableObject
{
    static CreatureDataManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private CreatureData[] _data = new CreatureData[0];

    // PROPERTIES ===================================================
    public CreatureData[] data { get { return _data; } }

    public static CreatureDataManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static CreatureDataManager LoadInstance()
    {
        if (_instance == null)
        {
            _instance = CreateInstanceWithLanguage(GameConfig.instance.language);
            if (_instance == null)
                _instance = CreateInstanceWithLanguage(VALRITOLanguage.English);
            if (_instance != null)
                EventGenerator.instance.OnUpdateLanguage += _instance.OnUnload;
        }

        return _instance;
    }

    private static CreatureDataManager CreateInstanceWithLanguage(VALRITOLanguage language)
    {
        // English uses the bare name, and any other language appends its enum name, so a value
        // named X loads "creaturedataX".
        string resourceName = (language == VALRITOLanguage.English) ? "creaturedata" : "creaturedata" + language.ToString();
        string bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", resourceName, false);
        return ResourceManager.LoadResourceFromAssetBundle<CreatureDataManager>(bundlePath, resourceName, false);
    }

    private void OnUnload()
    {
        EventGenerator.instance.OnUpdateLanguage -= OnUnload;
        // An instance that is no longer cached leaves the newer cache alone.
        if (_instance == this)
            _instance = null;
    }

    private static CreatureData[] rows
    {
        // An empty array when nothing loads makes GetData return null instead of throwing.
        get { return instance != null ? instance.data : new CreatureData[0]; }
    }

    // FUNCTIONS =======================================================
    public static CreatureData GetData(int id)
    {
        foreach (CreatureData row in rows)
        {
            if (row.creatureId == id)
            {
                return row;
            }
        }

        return null;
    }
}
