using UnityEngine;

public static partial class UtilFunc
{
    /// <summary>
    /// Destroys the object or component (at the end of the frame); a missing one is ignored.
    /// </summary>
    public static void Destroy(Object obj)
    {
        if (obj != null)
            Object.Destroy(obj);
    }

    /// <summary>
    /// Puts an instantiated object under the parent with the prefab's local position, rotation and scale.
    /// </summary>
    public static void SetTransform(GameObject go, Transform parent, Transform prefab)
    {
        Transform tr = go.transform;
        tr.parent = parent;
        tr.localPosition = prefab.localPosition;
        tr.localRotation = prefab.localRotation;
        tr.localScale = prefab.localScale;
    }
}
