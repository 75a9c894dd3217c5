using UnityEngine;

public static partial class Global
{
    /// <summary>The device's data folder: the patched resources (Resources/) and the patch log live under it.</summary>
    public static string defaultDataPath
    {
        get { return Application.persistentDataPath; }
    }
}
