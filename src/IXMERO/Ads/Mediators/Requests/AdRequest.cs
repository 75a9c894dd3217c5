/*
 * The base for one ad request. Start reports success at once when IsReady is already true, and
 * otherwise calls StartInternal. Subclasses end a request through Success or Fail, which both
 * reach Finish. Finish stores the outcome in IsReady, runs the subclass cleanup in FinishInternal,
 * and then calls FinishCallback.
 */
using IXMERO.Ads.Mediators;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IXMERO.Ads.Mediators.Requests
{
    public abstract class AdRequest
    {
        public delegate void OnFinish(bool success, string description);

        public OnFinish FinishCallback;
        protected Mediator mediator;

        public AdRequest(Mediator mediator)
        {
            this.mediator = mediator;
        }

        public bool IsReady { get; set; }

        #region Public

        /// <summary>
        /// After a successful finish, IsReady stays true, so the next Start reports success again
        /// without showing anything.
        /// </summary>
        public virtual void Start()
        {
            if (!IsReady)
                StartInternal();
            else
                Success();
        }

        protected void Success()
        {
            Finish(true, string.Empty);
        }

        protected void Fail(string description)
        {
            Finish(false);
        }

        private void Finish(bool success, string description = "")
        {
            // A failure sets IsReady to false, so the next Start shows the ad again.
            IsReady = success;
            // Cleanup runs before the callback, so subscribers see the network handlers already
            // removed.
            FinishInternal(success, description);

            if (FinishCallback != null)
                FinishCallback(success, description);
        }

        #endregion Public

        #region Abstract

        protected abstract void StartInternal();
        protected abstract void FinishInternal(bool success, string description = "");

        public void Log(string text)
        {
            if (mediator != null)
                mediator.Log(text);
        }

        #endregion Abstract
    }
}
