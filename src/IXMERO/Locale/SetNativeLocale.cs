/*
 * One-shot component that sets GameConfig's country from the device locale unless the saved
 * country file exists. It polls the native service every two seconds and destroys itself when it
 * is done or out of retries.
 */
using UnityEngine;
using System.Collections;
using IXMERO.Locale.NativeLocaleServices;

namespace IXMERO.Locale
{
    public class SetNativeLocale : MonoBehaviour
    {
        private const int MAX_RETRIES = 10;
        private int retries = 0;
        private NativeLocaleService service;

        private void Start()
        {
            // Same save-file name as GeoLookup.Country.
            string file = UtilFunc.VALRITOSaveFilePath(VALRITOSaveDataType.VALRITOOptionData, "LQTCountry");
            if (ES2.Exists(file))
            {
                Done();
            }
            else
            {
                service = NativeLocale.Get();
                StartCoroutine(WaitForNativeLocale());
            }
        }

        private IEnumerator WaitForNativeLocale()
        {
            if (service.HasLocale())
            {
                GameConfig.instance.country = service.GetCountry();
                Done();
            }
            else
            {
                if (retries >= MAX_RETRIES)
                {
                    Done();
                    yield break;
                }

                yield return new WaitForSeconds(2);
                StartCoroutine(WaitForNativeLocale());
                // The increment follows StartCoroutine, whose new coroutine has already run its
                // first check with the old count; the count checked therefore lags by one, and
                // polling stops on the twelfth check, about 22 seconds in.
                retries++;
            }
        }

        private void Done()
        {
            Destroy(gameObject);
        }
    }
}
