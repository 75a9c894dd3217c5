// Stand-in for NGUI's UIRect: the base of widgets and panels, with its four anchor points. Nothing is drawn;
// a rect keeps its anchors and, when they are updated, takes its size from the rect they point at.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    [System.Serializable]
    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;

        public AnchorPoint() { }
        public AnchorPoint(float relative) { this.relative = relative; }

        public void Set(float relative, float absolute)
        {
            this.relative = relative;
            this.absolute = Mathf.FloorToInt(absolute + 0.5f);
        }

        public void Set(Transform target, float relative, float absolute)
        {
            this.target = target;
            Set(relative, absolute);
        }
    }

    public enum AnchorUpdate { OnEnable, OnUpdate, OnStart }

    public AnchorPoint leftAnchor = new AnchorPoint(0f);
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint(0f);
    public AnchorPoint topAnchor = new AnchorPoint(1f);
    public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;

    public bool isAnchored
    {
        get { return leftAnchor.target != null || rightAnchor.target != null || bottomAnchor.target != null || topAnchor.target != null; }
    }

    /// <summary>Anchors all four sides to the target, keeping the rect's current offsets.</summary>
    public void SetAnchor(Transform t)
    {
        leftAnchor.target = t;
        rightAnchor.target = t;
        topAnchor.target = t;
        bottomAnchor.target = t;
    }

    /// <summary>Anchors the sides to the target's edges with the given pixel offsets.</summary>
    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        Transform t = go != null ? go.transform : null;
        leftAnchor.Set(t, 0f, left);
        rightAnchor.Set(t, 1f, right);
        bottomAnchor.Set(t, 0f, bottom);
        topAnchor.Set(t, 1f, top);
    }

    public void ResetAnchors()
    {
        leftAnchor.target = null;
        rightAnchor.target = null;
        bottomAnchor.target = null;
        topAnchor.target = null;
    }

    /// <summary>Applies the anchors now: the rect spans from its left/bottom anchor to its right/top anchor
    /// on the target's size (a widget or panel target, or a camera's view; anything else has no size).</summary>
    public void UpdateAnchors()
    {
        if (!isAnchored) return;
        float left = Edge(leftAnchor, true), right = Edge(rightAnchor, true);
        float bottom = Edge(bottomAnchor, false), top = Edge(topAnchor, false);
        OnAnchor(left, bottom, right, top);
    }

    static float Edge(AnchorPoint point, bool horizontal)
    {
        float size = 0f;
        if (point.target != null)
        {
            var rect = point.target.GetComponent<UIRect>();
            if (rect != null) size = horizontal ? rect.rectWidth : rect.rectHeight;
            var camera = point.target.GetComponent<Camera>();
            if (camera != null) size = horizontal ? camera.pixelWidth : camera.pixelHeight;
        }
        return size * point.relative + point.absolute;
    }

    /// <summary>The rect's size as its anchors see it.</summary>
    protected virtual float rectWidth { get { return 0f; } }
    protected virtual float rectHeight { get { return 0f; } }

    /// <summary>Takes the anchored edges (relative to the target's bottom-left corner).</summary>
    protected virtual void OnAnchor(float left, float bottom, float right, float top) { }

    protected virtual void OnEnable()
    {
        if (updateAnchors == AnchorUpdate.OnEnable) UpdateAnchors();
    }

    protected virtual void Start()
    {
        if (updateAnchors == AnchorUpdate.OnStart) UpdateAnchors();
    }

    protected virtual void Update()
    {
        if (updateAnchors == AnchorUpdate.OnUpdate) UpdateAnchors();
    }
}
