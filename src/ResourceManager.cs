using UnityEngine;

/// <summary>
/// Loads the game's assets. The data tables are asset bundles: a bundle is the folder
/// &lt;data&gt;/&lt;bundle folder&gt;/&lt;name&gt;, which holds the table asset of that name.
/// </summary>
public partial class ResourceManager : MonoBehaviour
{
    /// <summary>
    /// The bundle of the given name in a bundle folder such as "/Resources/datatable" (data/datatable/name).
    /// Every caller passes false for the last argument or leaves it out; it selects nothing here.
    /// </summary>
    public static string GetAssetBundlePath(string bundleFolder, string bundleName, bool option = true)
    {
        var folder = System.IO.Path.GetFileName(bundleFolder.TrimEnd('/'));
        return System.IO.Path.Combine(Application.dataPath, folder, bundleName);
    }

    public static T LoadResourceFromAssetBundle<T>(string bundlePath, string assetName, bool option = true) where T : Object
    {
        var bundle = AssetBundle.LoadFromFile(bundlePath);
        if (bundle == null)
            return null;
        var asset = bundle.LoadAsset<T>(assetName);
        bundle.Unload(false);
        return asset;
    }
}
