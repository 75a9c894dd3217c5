/*
 * Loads the Google Play product table from the datatable asset bundle the first time instance is
 * read and keeps it in a static field for later reads.
 */
using UnityEngine;

/// <summary>
/// The Google Play products the shop sells, a lazily loaded single asset.
/// </summary>
public class ProductCodeGoogleManager : ScriptableObject
{
    static ProductCodeGoogleManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private ProductCodeGoogle[] _data = new ProductCodeGoogle[0];

    // PROPERTIES ===================================================
    public ProductCodeGoogle[] data { get { return _data; } }

    public static ProductCodeGoogleManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static ProductCodeGoogleManager LoadInstance()
    {
        // A failed load leaves _instance null, so the next read of instance tries the load again,
        // and callers of instance must handle a null result.
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<ProductCodeGoogleManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "productcodegoogle", false), "productcodegoogle", false);

        return _instance;
    }
}
