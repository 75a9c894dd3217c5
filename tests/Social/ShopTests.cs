/*
 * Checks the shop's purchase checks, the in-app purchase gate and the package popup limits. A cash
 * price is compared with both jewel counts together and multiplied by the chosen count. A daily
 * limit row closes a limited product once its count is used up. A store purchase needs a product
 * id for the shop id and no purchase already under way. A daily popup shows once, can show again
 * on another day, and stays hidden once the server marks it expired.
 */
using Xunit;

public class ShopTests : GameTest
{
    [Fact]
    public void APurchaseNeedsThePriceAndRoomInItsLimit()
    {
        // Purchase limit type 1 allows one per period. Type 255 sets no count, and the test relies
        // on it never being closed by a count.
        WriteTable("shopdata", new object[]
        {
            new { _shopId = 0x380001, _category = 7, _gamecashPrice = 10, _purchaselimittype = 1, _purchasecountperlimit = 1, _name = "Rename" },
            new { _shopId = 0x380002, _category = 7, _friendPrice = 30, _purchaselimittype = 255, _name = "Hearts" },
        });
        var shop = ShopManager.instance;
        var lord = LordUserManager.instance.lordUser;
        var rename = ShopDataManager.GetData(0x380001);

        lord.jewelry = 5;
        // Five free jewels alone fall short of a price of 10.
        Assert.False(shop.IsEnablePurchasePrice(rename));
        Assert.False(shop.CheckCostAndGuidanceShop(CostType.Cash, 10));
        lord.cashJewelry = 5;
        // The cash check adds free and bought jewels, and 5 + 5 reaches the price of 10.
        Assert.True(shop.IsEnablePurchasePrice(rename));
        // The count chosen multiplies the price.
        shop.SetPotionCountData(2, 10, 20);
        Assert.False(shop.IsEnablePurchasePrice(rename));
        Assert.False(shop.IsEnablePurchasePrice(null));

        // The daily limit: one a day.
        Assert.True(shop.IsEnableDailyPurchase(0x380001, false));
        // A client-side count with usedCount 1 stands for the one purchase the daily limit allows.
        var bought = new LimitCountInfo(LimitCountType.ShopPurchaseCount, LimitCountPeriodType.Daily, 0x380001);
        bought.usedCount = 1;
        LimitCountManager.instance.AddLimitCount(bought);
        Assert.False(shop.IsEnableDailyPurchase(0x380001, false));
        Assert.True(shop.IsEnableDailyPurchase(0x380002, false));
    }

    [Fact]
    public void NothingIsBoughtWithoutTheStoresProductOrDuringAnotherPurchase()
    {
        WriteTable("productcodegoogle", new[] { new { _productId = "pkg_starter", _shopId = 0x390001 } });
        // The purchase path is exercised only after a NetworkManager component exists in the
        // scene.
        new UnityEngine.GameObject("NetworkManager").AddComponent<NetworkManager>();
        var iap = InAppPurchaseManager.instance;
        Assert.Equal("pkg_starter", iap.GetProductID(0x390001));
        // 0x390002 has no row in the product table, so there is no store product to buy.
        Assert.False(iap.Purchase(0x390002, 7));
        iap.IABTransaction = true;
        Assert.False(iap.Purchase(0x390001, 7));
        iap.IABTransaction = false;
        Assert.True(iap.Purchase(0x390001, 7));

        // A receipt the server could not take is sent again a few times, then the lord is told.
        for (int i = 0; i < iap.maxRetryCount; i++)
        {
            Assert.False(iap.IsExceededRetry());
            iap.RaiseRetryCount();
        }
        Assert.True(iap.IsExceededRetry());
    }

    [Fact]
    public void APackagePopupPopsOncePerPeriodUntilClosedForGood()
    {
        // A save file in the old format is written under the popup key, and the format check is
        // expected to delete it.
        ES2.Save("{\"version\":1}", UtilFunc.VALRITOSaveFilePath(VALRITOSaveDataType.VALRITOUserData, "packagepopupshow"));
        PackageShopManager.EnsureNewFileFormat();
        Assert.False(ES2.Exists(UtilFunc.VALRITOSaveFilePath(VALRITOSaveDataType.VALRITOUserData, "packagepopupshow")));

        PackagePopUpTableManager.instance.SetPackagePopupData(new System.Collections.Generic.List<ShopPackagePopupInfo>
        {
            new ShopPackagePopupInfo { popup_id = 3, package_group_id = 30, scene_type = (int)PackageShopPopupSceneType.EquipmentMenu, limit_type = (int)PackageShopPopupLimitType.DailyLimit },
        });
        var packages = PackageShopManager.instance;
        Assert.True(packages.CheckAndShowPopup(PackageShopPopupSceneType.EquipmentMenu, null));
        bool notShown = false;
        // A daily popup already shown today is refused, and the callback runs in its place.
        Assert.False(packages.CheckAndShowPopup(PackageShopPopupSceneType.EquipmentMenu, () => notShown = true));
        Assert.True(notShown);
        // No popup row targets the lobby scene.
        Assert.False(packages.CheckAndShowPopup(PackageShopPopupSceneType.Lobby, null));

        // The shown day is saved; the next day it may pop again, unless the lord closed it for good.
        packages.LoadPopupDataFromFile();
        var tomorrow = System.DateTime.Now.AddDays(1);
        var popup = PackagePopUpTableManager.GetDataWithPopupId(3);
        // Reloading from the file keeps today's shown record, and a check against tomorrow passes
        // because the daily period has moved on.
        Assert.True(packages.IsPopupShowable(popup, tomorrow));
        packages.SetPopupShowServerData(new ShopPopupInfo { popup_code = 3, expired = true });
        Assert.False(packages.IsPopupShowable(popup, tomorrow));
    }
}
