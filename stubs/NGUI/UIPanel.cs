// Stand-in for NGUI's UIPanel: the container that draws the widgets below it (a window's root). Nothing is
// drawn; a panel takes its size from its anchors and groups its widgets for the screen device.
using UnityEngine;

public class UIPanel : UIRect
{
    [SerializeField] int mWidth, mHeight;

    protected override float rectWidth { get { return mWidth; } }
    protected override float rectHeight { get { return mHeight; } }
    protected override void OnAnchor(float left, float bottom, float right, float top)
    {
        mWidth = Mathf.RoundToInt(right - left);
        mHeight = Mathf.RoundToInt(top - bottom);
    }
}
