/*
 * Persistent one-shot component that sets the country from the player's IP unless a saved country
 * file already exists. FetchExternalIP tries each IP service in turn and, once one answers, stores
 * the address and starts FetchCountry, which then runs each GeoLookup. While the device reports no
 * network, both coroutines wait RETRY_DELAY seconds and restart. The object destroys itself when
 * the work ends or when no IP could be found.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IXMERO.Geo
{
    public class IPtoCountry : MonoBehaviour
    {
        public Queue<GeoLookup> geoLookups = new Queue<GeoLookup>(new GeoLookup[] 
        { 
            new FreeGeoIP(),
        });

        public Queue<string> externalIPLookups = new Queue<string>(new string[]
        {
            "https://api.ipify.org",
        });

        private static float RETRY_DELAY = 2;
        /// <summary>
        /// Attempts per endpoint; they follow each other with no delay, so a failing endpoint costs
        /// at most five requests.
        /// </summary>
        private static int MAX_RETRIES = 5;

        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        private void Start()
        {
            string file = UtilFunc.VALRITOSaveFilePath(VALRITOSaveDataType.VALRITOOptionData, GeoLookup.Country);
            if (ES2.Exists(file))
            {
                Done();
            }
            else
            {
                RetryFetchExternalIP();
            }
        }

        private IEnumerator FetchExternalIP()
        {
            // Offline checks repeat every two seconds with no limit, each in a fresh coroutine.
            if (!IsConnected())
            {
                yield return new WaitForSeconds(RETRY_DELAY);
                RetryFetchExternalIP();
                yield break;
            }

            while (externalIPLookups.Count > 0)
            {
                int retry = 0;
                string externalIP = externalIPLookups.Dequeue();

                while (retry < MAX_RETRIES)
                {
                    WWW request = new WWW(externalIP);
                    yield return request;

                    // An answer counts only with no error and a non-empty body, and the body is
                    // stored as the IP exactly as received.
                    if (request.error == null && !string.IsNullOrEmpty(request.text))
                    {
                        GeoLookup.ExternalIP = request.text;
                        RetryFetchCountry();
                        break;
                    }
                    retry++;
                }
            }

            // Done runs here only when no IP was found; otherwise FetchCountry must finish first,
            // since destroying the object would stop its coroutines.
            if (string.IsNullOrEmpty(GeoLookup.ExternalIP))
            {
                Done();
            }
        }

        private void RetryFetchExternalIP()
        {
            StartCoroutine(FetchExternalIP());
        }

        private IEnumerator FetchCountry()
        {
            if (!IsConnected())
            {
                yield return new WaitForSeconds(RETRY_DELAY);
                RetryFetchCountry();
                yield break;
            }

            while (geoLookups.Count > 0)
            {
                GeoLookup currentLookup = geoLookups.Dequeue();
                int retry = 0;

                while (retry < MAX_RETRIES)
                {
                    currentLookup.Start();
                    yield return currentLookup.Request;

                    // A lookup whose request succeeds is processed once, even if its country name
                    // then fails to parse; any further lookup in the queue still runs.
                    if (currentLookup.Request.error == null)
                    {
                        currentLookup.ProcessResult();
                        break;
                    }

                    retry++;
                }
            }

            // Reached after every lookup has been tried, whether or not a country was set.
            Done();
        }

        private void RetryFetchCountry()
        {
            StartCoroutine(FetchCountry());
        }

        private void Done()
        {
            Destroy(gameObject);
        }

        private bool IsConnected()
        {
            return 
                Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
                Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }
}
