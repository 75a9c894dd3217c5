/*
 * Banner window that adds a click forwarder to its close button and listens to its texture loader
 * while enabled. A successful load reveals the close button and replays its tweens, while a failed
 * load closes the banner at once. Closing goes through BannerManager.FinishedRequest, which
 * removes banner windows and shows the next queued banner, and destroying the window without a
 * prior close takes the same path.
 */
using UnityEngine;
using System.Collections.Generic;
using IXMERO.Web;

namespace IXMERO.Banner
{
    public class BannerGUI : WindowGUI
    {
        [SerializeField]
        private TextureLoader loader;
        [SerializeField]
        private UIButton closeButton;
        [SerializeField]
        private UILabel buttonLabel;
        [SerializeField]
        private List<UITweener> tweens;

        /// <summary>
        /// Set once Close has run, so OnDestroy does not report the finish a second time.
        /// </summary>
        private bool triggeredClose = false;

        protected override void Awake()
        {
            BannerClickHandler bch = closeButton.gameObject.AddComponent<BannerClickHandler>();
            bch.Owner = this;
            buttonLabel.text = StringTableManager.GetString(UIText.Close);
            base.Awake();
        }

        protected override void OnEnable()
        {
            // Subscribed only while enabled and removed in OnDisable, so a disabled window ignores
            // load results.
            loader.OnResult += OnResult;
            base.OnEnable();
        }

        protected override void OnDisable()
        {
            loader.OnResult -= OnResult;
            base.OnDisable();
        }

        public void Close(GameObject go = null)
        {
            BannerManager.FinishedRequest();
            triggeredClose = true;
        }

        void OnResult(bool success, Texture2D texture)
        {
            if (!success)
            {
                Close();
            }
            else
            {
                closeButton.gameObject.SetActive(true);
                foreach (UITweener tween in tweens)
                {
                    tween.ResetToBeginning();
                    tween.PlayForward();
                }
            }
        }

        protected override void OnDestroy()
        {
            if (!triggeredClose)
            {
                Close();
            }
            base.OnDestroy();
        }
    }
}
