/*
 * Loads the comment table for the game's language from an asset bundle, falls back to the English
 * table, and caches the result. When the language changes, the cached table clears itself, so the
 * next access loads the new language's table. GetDataListAdId scans every row for a matching
 * creature numbering and comment type.
 */
using UnityEngine;

/// <summary>
/// Comment table: the lines the creatures say.
/// </summary>
public class CommentManager : ScriptableObject
{
    static CommentManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private CommentData[] _data = new CommentData[0];

    // PROPERTIES ===================================================
    public CommentData[] data { get { return _data; } }

    public static CommentManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static CommentManager LoadInstance()
    {
        if (_instance == null)
        {
            _instance = CreateInstanceWithLanguage(GameConfig.instance.language);
            if (_instance == null)
                _instance = CreateInstanceWithLanguage(VALRITOLanguage.English);
            // Only a loaded table subscribes to OnUpdateLanguage. If both loads fail, nothing is
            // cached and the next access tries again.
            if (_instance != null)
                EventGenerator.instance.OnUpdateLanguage += _instance.OnUnload;
        }

        return _instance;
    }

    private static CommentManager CreateInstanceWithLanguage(VALRITOLanguage language)
    {
        // The English table is named "commentdata"; any other language appends its enum name to
        // that.
        string resourceName = (language == VALRITOLanguage.English) ? "commentdata" : "commentdata" + language.ToString();
        string bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", resourceName, false);
        return ResourceManager.LoadResourceFromAssetBundle<CommentManager>(bundlePath, resourceName, false);
    }

    private void OnUnload()
    {
        EventGenerator.instance.OnUpdateLanguage -= OnUnload;
        // The check stops an older instance's handler from clearing a newer cached table.
        if (_instance == this)
            _instance = null;
    }

    private static CommentData[] rows
    {
        // With no table loaded, rows is an empty array, so lookups return an empty list.
        get { return instance != null ? instance.data : new CommentData[0]; }
    }

    // FUNCTIONS =======================================================
    /// <summary>
    /// The lines of a creature numbering of one kind, in table order (empty when there is none).
    /// </summary>
    public static System.Collections.Generic.List<CommentData> GetDataListAdId(int creatureNumbering, int commentType)
    {
        System.Collections.Generic.List<CommentData> list = new System.Collections.Generic.List<CommentData>();
        foreach (CommentData row in rows)
        {
            if (row.creatureNumbering == creatureNumbering && row.commentType == commentType)
            {
                list.Add(row);
            }
        }

        return list;
    }
}
