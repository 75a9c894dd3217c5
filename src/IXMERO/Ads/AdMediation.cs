/*
 * A persistent MonoBehaviour that starts every mediator in the static table, passes on pause
 * events and user ids, and returns mediators by name. It also batches reward purchases. Each
 * SchedulePurchase counts the shop id and restarts a two-second coroutine, and that coroutine
 * sends a shop-buy request for every id still listed.
 */
using System;
using System.Collections.Generic;
using IXMERO.Ads.Mediators;
using UnityEngine;
using Random = UnityEngine.Random;

namespace IXMERO.Ads
{
    /// <summary>
    /// Main source of advertisement. Manages all mediators.
    /// </summary>
    public class AdMediation : MonoBehaviour
    {
        /// <summary>
        /// Once an id has been scheduled this many times, the next schedule removes it instead of
        /// counting it.
        /// </summary>
        public const int MAX_RETRIES = 5;

        public static AdMediation Instance = null;

        void Start()
        {
            DontDestroyOnLoad(gameObject);
            Init();
            // Instance is assigned only after Init, so a non-null Instance means the mediators
            // have been started.
            Instance = this;
        }
        
        void OnApplicationPause(bool isPaused)
        {
            foreach (var m in mediators.Values)
                m.OnPause(isPaused);
        }

        OfferwallFlow offerwall;
        public OfferwallFlow Offerwall
        {
            get
            {
                if (offerwall == null)
                    offerwall = new OfferwallFlow();
                return offerwall;
            }
        }

        Dictionary<int,int> idList = new Dictionary<int, int>();

        Coroutine delayedPurchase;

        /// <summary>
        /// Returns whether the id is still pending. Each call restarts the delay. Example: five
        /// calls give a count of 5, and the sixth removes the id and returns false.
        /// </summary>
        public bool SchedulePurchase(int shopId)
        {
            // increment or put in the id list
            IncrementOrRemove(shopId);

            // de-schedule
            if (delayedPurchase != null)
                StopCoroutine(delayedPurchase);
            // schedule
            if (idList.Count > 0)
                delayedPurchase = StartCoroutine(DelayedPurchase());

            return idList.ContainsKey(shopId);
        }

        private void IncrementOrRemove(int shopId)
        {
            if (!idList.ContainsKey(shopId))
            {
                idList[shopId] = 1;
                return;
            }
            
            if (idList[shopId] >= MAX_RETRIES)
                RemoveIdFromList(shopId);
            else
                idList[shopId]++;
        }

        public void RemoveIdFromList(int id)
        {
            if (idList.ContainsKey(id))
                idList.Remove(id);
        }
       
        System.Collections.IEnumerator DelayedPurchase()
        {
            yield return new WaitForSeconds(2);
            // Ids are sent as uppercase hex, for example 255 becomes "FF". Entries stay in the
            // list after sending until RemoveIdFromList is called.
            foreach (var pair in idList) {
                NetworkManager.instance.SendShopBuy(pair.Key.ToString("X"), -1, -1);
            }
        }

        /// <summary>
        /// Static, so the table and its mediator objects are shared by every AdMediation instance.
        /// </summary>
        static Dictionary<Name, Mediator> mediators = new Dictionary<Name, Mediator>()
        {
            { Name.IronSource, new IronSourceMediator() }
        };

        private static void Init()
        {
            foreach (var mediator in mediators.Values)
                mediator.Start();
        }

        public static void SetUserId(string userId)
        {
            foreach (var mediator in mediators.Values)
                mediator.SetUserId(userId);
        }

        public static Mediator Get(Name name = Name.IronSource)
        {
            return mediators[name];
        }

        #region Support

        public enum Name
        {
            IronSource
        }

        #endregion Support
    }
}
