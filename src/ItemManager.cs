/*
 * Loads the item table once per language and finds rows by id with a linear scan; the loaded
 * instance clears the cache on the next language update, so the next access loads the table again.
 */
using UnityEngine;

/// <summary>
/// Item table: the items by id.
/// The table of the game's language, or the English one when that language has none; loaded lazily
/// and dropped when the language changes.
/// </summary>
public class ItemManager : ScriptableObject
{
    static ItemManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private ItemData[] _data = new ItemData[0];

    // PROPERTIES ===================================================
    public ItemData[] data { get { return _data; } }

    public static ItemManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static ItemManager LoadInstance()
    {
        if (_instance == null)
        {
            _instance = CreateInstanceWithLanguage(GameConfig.instance.language);
            // On a null load the English asset is tried; if both fail the cache stays null and
            // each later access retries.
            if (_instance == null)
                _instance = CreateInstanceWithLanguage(VALRITOLanguage.English);
            if (_instance != null)
                EventGenerator.instance.OnUpdateLanguage += _instance.OnUnload;
        }

        return _instance;
    }

    private static ItemManager CreateInstanceWithLanguage(VALRITOLanguage language)
    {
        // English uses the bare asset name; other languages append their enum name.
        string resourceName = (language == VALRITOLanguage.English) ? "itemdata" : "itemdata" + language.ToString();
        string bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", resourceName, false);
        return ResourceManager.LoadResourceFromAssetBundle<ItemManager>(bundlePath, resourceName, false);
    }

    private void OnUnload()
    {
        // Unsubscribing first leaves only the reloaded instance subscribed; the identity check
        // stops a stale instance from clearing a newer cache.
        EventGenerator.instance.OnUpdateLanguage -= OnUnload;
        if (_instance == this)
            _instance = null;
    }

    private static ItemData[] rows
    {
        // Without a table, lookups scan an empty array, so GetItem returns null.
        get { return instance != null ? instance.data : new ItemData[0]; }
    }

    // FUNCTIONS =======================================================
    public static ItemData GetItem(int id)
    {
        foreach (ItemData row in rows)
        {
            if (row.itemId == id)
            {
                return row;
            }
        }

        return null;
    }
}
