// Stand-in for NGUI's UIPanel: the container that draws the widgets below it (a window's root). Nothing is
// drawn; a panel keeps its depth, alpha and render queue, and groups its widgets for the screen device.
using UnityEngine;

public class UIPanel : UIRect
{
    public enum RenderQueue { Automatic, StartAt, Explicit }

    [SerializeField] int mDepth;
    [SerializeField] int mWidth, mHeight;
    public RenderQueue renderQueue = RenderQueue.Automatic;
    public int startingRenderQueue = 3000;

    public int depth { get { return mDepth; } set { mDepth = value; } }
    public int width { get { return mWidth; } set { mWidth = value; } }
    public int height { get { return mHeight; } set { mHeight = value; } }

    protected override float rectWidth { get { return mWidth; } }
    protected override float rectHeight { get { return mHeight; } }
    protected override void OnAnchor(float left, float bottom, float right, float top)
    {
        mWidth = Mathf.RoundToInt(right - left);
        mHeight = Mathf.RoundToInt(top - bottom);
    }
}
