/*
 * Forwards NGUI's click message on the banner's close button to the owning banner window, which
 * then closes.
 */
using UnityEngine;

namespace IXMERO.Banner
{
    public class BannerClickHandler : MonoBehaviour
    {
        public BannerGUI Owner { get; set; }

        void OnClick()
        {
            Owner.Close();
        }
    }
}
