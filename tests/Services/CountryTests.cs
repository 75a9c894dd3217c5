/*
 * Checks the two ways the device's country is set: from the address a fake geolocation server
 * reports, unless a country choice is stored in the option data, and from the locale the native
 * layer reports.
 */
using IXMERO.Geo;
using IXMERO.Locale;
using UnityEngine;
using Xunit;

public class CountryTests : NetworkTest
{
    [Fact]
    public void TheCountryComesFromTheDevicesAddressUnlessAChoiceIsStored()
    {
        // Hosts.json points both lookup hosts at this fake server's URL.
        using (var geo = new GeoServer.Server(0, "203.0.113.7"))
        {
            WriteData("Resources/Network/Hosts.json", "{ \"api.ipify.org\": \"" + geo.Url + "\", \"freegeoip.net\": \"" + geo.Url + "\" }");
            var lookup = new GameObject("IPtoCountry").AddComponent<IPtoCountry>();
            // The lookup component destroys itself when done; Unity's overloaded == makes the
            // destroyed reference compare equal to null.
            Assert.True(RunUntil(() => lookup == null));
            Assert.Equal(VALRITOCountry.Japan, GameConfig.instance.country);

            GameConfig.instance.country = VALRITOCountry.ETC;
            ES2.Save("Korea", UtilFunc.VALRITOSaveFilePath(VALRITOSaveDataType.VALRITOOptionData, GeoLookup.Country));
            lookup = new GameObject("IPtoCountry").AddComponent<IPtoCountry>();
            Assert.True(RunUntil(() => lookup == null));
            // With a stored choice the lookup leaves the country at ETC instead of writing the
            // Japan the address gives.
            Assert.Equal(VALRITOCountry.ETC, GameConfig.instance.country);
        }
    }

    [Fact]
    public void TheCountryComesFromTheDevicesLocale()
    {
        WriteData("Resources/SA/locale.json", "{ \"countryCode\": \"NZ\" }");
        var locale = new GameObject("SetNativeLocale").AddComponent<SetNativeLocale>();
        Assert.True(RunUntil(() => locale == null));
        Assert.Equal(VALRITOCountry.NewZealand, GameConfig.instance.country);
    }
}
