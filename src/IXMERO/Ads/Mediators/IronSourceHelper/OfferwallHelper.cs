/*
 * Connects the IronSource offerwall events to the status and finish callbacks of
 * OfferwallHelperTemplate. Start subscribes and shows the offerwall when IronSource reports one
 * available, and otherwise reports a failed finish at once. Opening, availability and crediting
 * become status updates. A show failure ends the show with ShowFailed, and closing ends it with
 * success. Stop removes every handler.
 */
using System.Collections.Generic;
using IXMERO.Ads.Mediators;

namespace IXMERO.Ads.Mediators.IronSourceHelper
{
    public class OfferwallHelper : OfferwallHelperTemplate
    {
        static int counter = 0;

        public override void Start()
        {
            // Unsubscribing first keeps a repeated Start on the same helper from attaching the
            // handlers twice.
            Stop();

            IronSourceEvents.onOfferwallClosedEvent += OfferwallClosedEvent;
            IronSourceEvents.onOfferwallOpenedEvent += OfferwallOpenedEvent;
            IronSourceEvents.onOfferwallShowFailedEvent += OfferwallShowFailedEvent;
            IronSourceEvents.onOfferwallAdCreditedEvent += OfferwallAdCreditedEvent;
            IronSourceEvents.onGetOfferwallCreditsFailedEvent += GetOfferwallCreditsFailedEvent;
            IronSourceEvents.onOfferwallAvailableEvent += OfferwallAvailableEvent;
            
            if (IronSource.Agent.isOfferwallAvailable())
                IronSource.Agent.showOfferwall();
            else
                SendFinished(false, OfferwallError.ShowFailed, string.Empty);
        }

        /// <summary>
        /// The counter is static, so it is shared by all helpers. Each call sends the new value as
        /// the "counter" custom parameter, so the third call sends "3".
        /// </summary>
        void AppendCounter()
        {
            counter++;
            IronSourceConfig.Instance.setOfferwallCustomParams(new Dictionary<string, string>() { { "counter", counter.ToString() } });
        }

        public override void Stop()
        {
            IronSourceEvents.onOfferwallClosedEvent -= OfferwallClosedEvent;
            IronSourceEvents.onOfferwallOpenedEvent -= OfferwallOpenedEvent;
            IronSourceEvents.onOfferwallShowFailedEvent -= OfferwallShowFailedEvent;
            IronSourceEvents.onOfferwallAdCreditedEvent -= OfferwallAdCreditedEvent;
            IronSourceEvents.onGetOfferwallCreditsFailedEvent -= GetOfferwallCreditsFailedEvent;
            IronSourceEvents.onOfferwallAvailableEvent -= OfferwallAvailableEvent;
        }

        private void OfferwallAvailableEvent(bool canShowOfferwall)
        {
            SendStatusUpdate(canShowOfferwall ? OfferwallStatus.HasAd : OfferwallStatus.HasNoAd);
        }

        private void OfferwallOpenedEvent()
        {
            SendStatusUpdate(OfferwallStatus.Opened);
        }

        void OfferwallShowFailedEvent(IronSourceError error)
        {
            SendFinished(false, OfferwallError.ShowFailed, error.getDescription());
        }
        void OfferwallAdCreditedEvent(Dictionary<string, object> dict)
        {
            SendStatusUpdate(OfferwallStatus.AdCredited);
        }
        /// <summary>
        /// A credit failure is reported only as a status and does not end the show.
        /// </summary>
        void GetOfferwallCreditsFailedEvent(IronSourceError error)
        {
            SendStatusUpdate(OfferwallStatus.AdCreditedFailed);
        }
        /// <summary>
        /// Closed is sent before the finish, so status listeners see it before a finish handler
        /// stops the helper.
        /// </summary>
        void OfferwallClosedEvent()
        {
            SendStatusUpdate(OfferwallStatus.Closed);
            SendFinished(true, OfferwallError.None, string.Empty);
        }
    }
}
