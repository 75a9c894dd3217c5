/*
 * Platform locale services: the Android and iOS versions ask their native plugin for the device
 * locale and keep the first result, while the editor version reports US at once. HasLocale stays
 * false until the plugin callback arrives. GetCountryInternal must not be called before then,
 * because it reads the stored locale.
 */
namespace IXMERO.Locale.NativeLocaleServices
{
    public class AndroidLocale : NativeLocaleService
    {
        AN_Locale locale;

        public AndroidLocale()
        {
            AndroidNativeUtility.LocaleInfoLoaded += LocaleInfoLoaded;
            SA.Common.Pattern.Singleton<AndroidNativeUtility>.Instance.LoadLocaleInfo();
        }

        private void LocaleInfoLoaded(AN_Locale locale)
        {
            this.locale = locale;
            // Unsubscribes from the static event after the first load, so later broadcasts do not
            // overwrite the stored locale and the event no longer holds this object.
            AndroidNativeUtility.LocaleInfoLoaded -= LocaleInfoLoaded;
        }

        protected override string GetCountryInternal()
        {
            return locale.CountryCode;
        }

        public override bool HasLocale()
        {
            return locale != null;
        }
    }

    public class EditorLocale : NativeLocaleService
    {
        protected override string GetCountryInternal()
        {
            return "US";
        }

        public override bool HasLocale()
        {
            return true;
        }
    }

    public class IOSLocale : NativeLocaleService
    {
        ISN_Locale locale;

        public IOSLocale()
        {
            IOSNativeUtility.OnLocaleLoaded += GetLocale;
            SA.Common.Pattern.Singleton<IOSNativeUtility>.Instance.GetLocale();
        }

        private void GetLocale(ISN_Locale locale)
        {
            this.locale = locale;
            IOSNativeUtility.OnLocaleLoaded -= GetLocale;
        }

        protected override string GetCountryInternal()
        {
            return locale.CountryCode;
        }

        public override bool HasLocale()
        {
            return locale != null;
        }
    }
}
