// Stand-in for Stan's Assets' native locale queries (AndroidNativeUtility / AN_Locale and IOSNativeUtility /
// ISN_Locale): the device is not there; its locale is the setting data/Resources/SA/locale.json
// ({"countryCode": "US"}), answered at once to the listeners of the load.
using System;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class AN_Locale
{
    public string CountryCode;
}

public class ISN_Locale
{
    public string CountryCode;
}

internal static class DeviceLocale
{
    /// <summary>The device's country code from the setting; "US" when it is not set.</summary>
    public static string CountryCode()
    {
        var asset = Resources.Load<TextAsset>("SA/locale");
        try
        {
            var code = asset == null ? null : (string)JObject.Parse(asset.text)["countryCode"];
            return code ?? "US";
        }
        catch (Newtonsoft.Json.JsonException) { return "US"; }
    }
}

public class AndroidNativeUtility
{
    public static event Action<AN_Locale> LocaleInfoLoaded;

    public void LoadLocaleInfo()
    {
        LocaleInfoLoaded?.Invoke(new AN_Locale { CountryCode = DeviceLocale.CountryCode() });
    }
}

public class IOSNativeUtility
{
    public static event Action<ISN_Locale> OnLocaleLoaded;

    public void GetLocale()
    {
        OnLocaleLoaded?.Invoke(new ISN_Locale { CountryCode = DeviceLocale.CountryCode() });
    }
}
