/*
 * Destroys objects unless null, and reparents one taking a prefab's local pose.
 */
using UnityEngine;

public static partial class UtilFunc
{
    public static void Destroy(Object obj)
    {
        if (obj != null)
            Object.Destroy(obj);
    }

    public static void SetTransform(GameObject go, Transform parent, Transform prefab)
    {
        Transform tr = go.transform;
        // Set before the local values, so they apply under the new parent.
        tr.parent = parent;
        tr.localPosition = prefab.localPosition;
        tr.localRotation = prefab.localRotation;
        tr.localScale = prefab.localScale;
    }
}
