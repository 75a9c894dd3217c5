// Stand-in for the Unity engine's Camera component: a camera that renders nothing. The UI kit's camera
// (UICamera) sits on an object that carries one.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The size of the view in pixels: the device's screen.</summary>
        public int pixelWidth = 1280, pixelHeight = 720;
    }
}
