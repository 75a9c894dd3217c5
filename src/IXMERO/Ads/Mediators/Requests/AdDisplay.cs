/*
 * An AdRequest tied to a named placement, which subclasses pass to the network's show call.
 */
using IXMERO.Ads.Mediators;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IXMERO.Ads.Mediators.Requests
{
    public abstract class AdDisplay : AdRequest
    {
        public string placementName;

        public AdDisplay(Mediator mediator, string placementName)
            : base(mediator)
        {
            this.placementName = placementName;
        }
    }
}
