using UnityEngine;

namespace IXMERO.Web
{
    /// <summary>
    /// A component that loads a texture and tells its listeners how the load ended: success with the
    /// texture, or failure with none.
    /// </summary>
    public abstract class TextureLoader : MonoBehaviour
    {
        public delegate void ResultHandler(bool success, Texture2D texture);
        public event ResultHandler OnResult;

        protected void Report(bool success, Texture2D texture)
        {
            if (OnResult != null)
            {
                OnResult(success, texture);
            }
        }
    }
}
