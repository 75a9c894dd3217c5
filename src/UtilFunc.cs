using System;
using UnityEngine;

/// <summary>
/// Shared helpers: JSON in Unity's serialization rule (public and [SerializeField] fields), used for
/// packets and for the tables' local caches, and the names of the save files.
/// </summary>
public static partial class UtilFunc
{
    public static string JsonSerialize(object obj)
    {
        return UnitySerialization.Serialize(obj);
    }

    public static T JsonDeserialize<T>(string json)
    {
        return UnitySerialization.Deserialize<T>(json);
    }

    /// <summary>
    /// The ES2 key of a save file: one folder per kind of saved data.
    /// </summary>
    public static string VALRITOSaveFilePath(VALRITOSaveDataType type, string fileName)
    {
        return type.ToString() + "/" + fileName;
    }
}
