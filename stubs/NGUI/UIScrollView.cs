// Stand-in for NGUI's UIScrollView: a panel's scrollable content. Nothing is dragged or drawn: the view
// keeps the position it started at, and ResetPosition/RestrictWithinBounds bring it back there.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    Vector3 mStartPosition;
    bool mHasStart;

    void Awake() { Remember(); }

    void Remember()
    {
        if (mHasStart) return;
        mStartPosition = transform.localPosition;
        mHasStart = true;
    }

    /// <summary>Scrolls back to the start (the top-left of the content).</summary>
    public void ResetPosition()
    {
        Remember();
        transform.localPosition = mStartPosition;
    }

    /// <summary>Moves the content back inside the view when it has been scrolled away; true when it moved.</summary>
    public bool RestrictWithinBounds(bool instant)
    {
        Remember();
        if (transform.localPosition == mStartPosition) return false;
        transform.localPosition = mStartPosition;
        return true;
    }
}
