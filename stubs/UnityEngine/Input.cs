// Stand-in for the Unity engine's Input: the device's keys. Nothing is read from a real keyboard; the
// screen-and-touch device (the UI kit's Touchscreen) presses a key when a person asks for it, and a test
// can press one the same way. A key pressed is down during the next frame.
namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        static KeyCode pending, pressed;
        static int pressedFrame = -1;

        static Input()
        {
            UnityEngine.Player.beforeFrame += () =>
            {
                pressed = pending;
                pending = KeyCode.None;
                pressedFrame = Time.frameCount;
            };
        }

        /// <summary>Presses a key: GetKeyDown reports it during the next frame.</summary>
        public static void PressKey(KeyCode key) { pending = key; }

        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == pressed && pressedFrame == Time.frameCount; }
    }
}
