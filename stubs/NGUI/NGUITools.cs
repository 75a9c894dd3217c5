// Stand-in for NGUI's NGUITools: the hierarchy helpers the scripts call.
using UnityEngine;

public static class NGUITools
{
    /// <summary>The component on the object or the nearest of its parents that has one; null when none does.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        for (var t = go.transform; t != null; t = t.parent)
        {
            var comp = t.gameObject.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }
}
