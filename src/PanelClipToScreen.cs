/*
 * When enabled, anchors the UIPanel on this object to the current UI camera with zero offsets on
 * every side and updates its anchors once. On the following Update, it makes the UIScrollView on
 * the same object restrict its content within bounds.
 */
using UnityEngine;

public class PanelClipToScreen : MonoBehaviour {

    /// <summary>
    /// Set only after the anchors are applied. Update consumes it once, so the scroll view is
    /// clamped after the panel has its new size rather than every frame.
    /// </summary>
    private bool invalidated;
	
	void OnEnable() {
        var camera = UICamera.currentCamera;
        if (camera != null)
        {
            var panel = GetComponent<UIPanel>();
            if (panel != null)
            {
                panel.SetAnchor(camera.gameObject, 0, 0, 0, 0);
                // Anchors are recomputed only when the panel is enabled, not each frame.
                panel.updateAnchors = UIRect.AnchorUpdate.OnEnable;
                panel.UpdateAnchors();

                invalidated = true;
            }
        }
	}
    void Update()
    {
        if (invalidated)
        {
            var scrollView = GetComponent<UIScrollView>();
            if (scrollView != null)
            {
                scrollView.RestrictWithinBounds(true);
            }
            invalidated = false;
        }
    }
}
