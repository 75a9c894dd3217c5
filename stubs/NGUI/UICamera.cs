// Stand-in for NGUI's UICamera: the component on the UI camera that turns touches into events. Here the
// touches come from the screen-and-touch device (Touchscreen); currentCamera is the UI camera.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    /// <summary>The camera that sent the last event (the UI camera that woke last when none did).</summary>
    public static Camera currentCamera;
    /// <summary>The object the last tap went to.</summary>
    public static GameObject currentTouch;

    void Awake()
    {
        if (currentCamera == null) currentCamera = GetComponent<Camera>();
    }

    void OnDestroy()
    {
        if (currentCamera != null && currentCamera.gameObject == gameObject) currentCamera = null;
    }
}
