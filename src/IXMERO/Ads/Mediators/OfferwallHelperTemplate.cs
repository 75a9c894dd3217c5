/*
 * The base for offerwall adapters. Subclasses implement Start and Stop and report through
 * SendStatusUpdate and SendFinished. Those helpers call the public delegates only when they are
 * assigned, so a helper with no listener runs without error. FinishCallback marks the end of one
 * show, and StatusCallback carries the states in between.
 */
namespace IXMERO.Ads.Mediators
{
    public abstract class OfferwallHelperTemplate
    {
        public OnFinish FinishCallback;
        public OnStatus StatusCallback;

        public abstract void Start();
        public abstract void Stop();

        protected void SendStatusUpdate(OfferwallStatus status)
        {
            if (StatusCallback != null)
                StatusCallback(status);
        }

        protected void SendFinished(bool success, OfferwallError error, string description)
        {
            if (FinishCallback != null)
                FinishCallback(success, error, description);
        }
        
        /// <summary>
        /// None goes with a normal close. ShowFailed goes with an offerwall that was unavailable or
        /// failed to show.
        /// </summary>
        public enum OfferwallError
        {
            None,
            ShowFailed
        }

        public enum OfferwallStatus
        {
            HasAd,
            HasNoAd,
            Opened,
            Closed,
            AdCredited,
            AdCreditedFailed
        }

        public delegate void OnFinish(bool success, OfferwallError error, string description);
        public delegate void OnStatus(OfferwallStatus status);
    }
}
