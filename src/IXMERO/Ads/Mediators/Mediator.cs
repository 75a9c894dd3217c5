/*
 * The abstract base for an ad network. It holds the user and app ids and declares the start,
 * user-id, pause, availability and display-factory hooks that AdMediation and the flows call.
 * AdMediation starts each mediator and then passes it the user id.
 */
using IXMERO.Ads.Mediators.Requests;
using UnityEngine;

namespace IXMERO.Ads.Mediators
{
    public abstract class Mediator
    {
        protected Mediator() { }

        /// <summary>
        /// Set by SetUserId implementations and read by displays when they show an ad.
        /// </summary>
        public string UserId { get; set; }
        public string AppId { get; set; }

        public abstract void Start();
        public abstract void SetUserId(string id);

        public abstract AdMediation.Name GetName();
        public abstract OfferwallHelperTemplate GetOfferwallDisplay();
		public abstract AdDisplay GetRewardVideoDisplay(string placementName);
		public abstract void OnPause (bool pause);

        public abstract bool IsOfferwallAvailable();
        public abstract bool IsRewardVideoAvailable();
        
        public void Log(string text)
        {

        }
    }
}
