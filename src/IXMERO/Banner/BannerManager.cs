/*
 * Persistent singleton that shows banners one at a time. Request(type, encrypted) asks
 * NetworkManager for a banner, and Request(type, description) hands a ready description to the
 * live instance. The instance either opens a Banner window and points its WebTexture at the url or
 * queues the description. Queued items are drawn when the open banner calls FinishedRequest, or by
 * a one-second retry timer held in waitRoutine while no GUIManager exists yet.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using IXMERO.Web;

namespace IXMERO.Banner
{
    public class BannerDescription
    {
        public int id;
        public string url;

        public BannerDescription() { }
        public BannerDescription(int id, string url)
        {
            this.id = id;
            this.url = url;
        }
    }

    public class BannerManager : MonoBehaviour
    {
        private Queue<BannerDescription> pending = new Queue<BannerDescription>();
        /// <summary>
        /// Set by the most recent Awake; the static methods reach the queue only through it.
        /// </summary>
        private static BannerManager instance = null;
        private Coroutine waitRoutine = null;

        void Awake()
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }

        void RequestInternal(BannerDescription description)
        {
            // Without a GUI manager nothing can be opened, so the description is queued and the
            // one-second timer restarts; e.g. three early requests leave three queued items and
            // one timer that retries only the oldest.
            if (GUIManager.instance == null)
            {
                pending.Enqueue(description);
                ResetWait();
                return;
            }

            // Only one banner is open at a time; later ones wait in the queue until the open one
            // finishes.
            if (GUIManager.instance.IsOpen(WindowType.Banner))
            {
                pending.Enqueue(description);
                return;
            }

            // Stop the running Wait coroutine through its stored handle.
            if (waitRoutine != null)
            {
                // Otherwise the pending timer would still fire and dequeue another description,
                // which would only be queued again behind this open banner.
                StopCoroutine(waitRoutine);
                waitRoutine = null;
            }

            BannerGUI banner = GUIManager.instance.CreateGUI<BannerGUI>(WindowType.Banner, GUIManager.instance.uiAnchor.transform);
            banner.OpenWindow();

            Set(banner.gameObject, description);
        }

        private void ResetWait()
        {
            if (waitRoutine != null)
            {
                StopCoroutine(waitRoutine);
            }
            waitRoutine = StartCoroutine(Wait());
        }

        IEnumerator Wait()
        {
            yield return new WaitForSeconds(1f);
            // Cleared before the call so RequestInternal does not stop this very coroutine; if the
            // GUI manager is still missing, the dequeued item goes to the back of the queue and a
            // new timer starts.
            waitRoutine = null;
            RequestInternal(pending.Dequeue());
        }

        void ShowNext()
        {
            if (pending.Count > 0)
            {
                RequestInternal(pending.Dequeue());
            }
        }

        /// <summary>
        /// Looks for WebTexture on the banner's root object only; because Log has an empty body, a
        /// missing component is silently skipped.
        /// </summary>
        static void Set(GameObject banner, BannerDescription description)
        {
            WebTexture wt = banner.GetComponent<WebTexture>();
            if (wt != null)
            {
                wt.SetUrl(description.url);
            }
            else
            {
                Log("Banner Gameobject has no WebTexture Component");
            }
        }

        #region Static Interface

        public static void Request(BannerType type, bool encrypted = true)
        {
            if (encrypted)
            {
                NetworkManager.instance.RequestBanner(type);
            }
            else
            {
                NetworkManager.instance.RequestBannerUnencrypted(type);
            }
        }

        /// <summary>
        /// A disabled type is dropped, and without a live instance the call has no effect.
        /// </summary>
        public static void Request(BannerType type, BannerDescription description)
        {
            if (!BannerLookup.IsEnabled(type))
            {
                return;
            }

            if (instance != null)
            {
                instance.RequestInternal(description);
            }
            else
            {
                Log("BannerManager is not initialized");
            }
        }

        public static void FinishedRequest()
        {
            if (GUIManager.instance != null)
            {
                GUIManager.instance.DestroyWindowsGUI(WindowType.Banner);
            }
            else
            {
                Log("GUIManager not available");
            }

            if (instance != null)
            {
                instance.ShowNext();
            }
        }

        /// <summary>
        /// Empty body, so every message passed here is discarded.
        /// </summary>
        static void Log(string message)
        {
        }

        #endregion

    }
}
