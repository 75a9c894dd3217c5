/*
 * Loads the random option rows from the "randoptiontable" asset bundle on first use and keeps that
 * asset in a static field. GetData scans the rows for a matching randoptionId, and GetDataAtIndex
 * returns the row at a position. When the bundle can't be loaded, rows is an empty array, so both
 * lookups return null instead of throwing.
 */
using UnityEngine;

/// <summary>
/// Random option table, a lazily loaded single asset.
/// </summary>
public class RandOptionTableManager : ScriptableObject
{
    static RandOptionTableManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private RandOptionTable[] _data = new RandOptionTable[0];

    // PROPERTIES ===================================================
    public RandOptionTable[] data { get { return _data; } }

    public static RandOptionTableManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static RandOptionTableManager LoadInstance()
    {
        // A failed load leaves _instance null, so every later access tries the bundle again.
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<RandOptionTableManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "randoptiontable", false), "randoptiontable", false);

        return _instance;
    }

    private static RandOptionTable[] rows
    {
        get { return instance != null ? instance.data : new RandOptionTable[0]; }
    }

    // FUNCTIONS =======================================================
    public static RandOptionTable GetData(int id)
    {
        foreach (RandOptionTable row in rows)
        {
            // With duplicate ids, the first row in table order wins.
            if (row.randoptionId == id)
            {
                return row;
            }
        }

        return null;
    }

    public static RandOptionTable GetDataAtIndex(int index)
    {
        if (index >= 0 && index < rows.Length)
        {
            return rows[index];
        }

        return null;
    }
}
