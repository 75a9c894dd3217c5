using System.Collections;
using UnityEngine;

namespace IXMERO.Web
{
    /// <summary>
    /// Loads the texture at a url through WWW; a load that ends with an error reports failure.
    /// </summary>
    public class WebTexture : TextureLoader
    {
        public void SetUrl(string url)
        {
            StartCoroutine(Load(url));
        }

        IEnumerator Load(string url)
        {
            WWW www = new WWW(url);
            yield return www;

            if (!string.IsNullOrEmpty(www.error))
            {
                Report(false, null);
            }
            else
            {
                Report(true, www.texture);
            }
        }
    }
}
