/*
 * Serves as one shared entry point for analytics events. The currency methods skip zero amounts
 * and send an economy event immediately, carrying the amount, the user's current balance and the
 * action, source and target labels. Laboratory rewards are sent as progression events and
 * StartExpedition as an activity event. SendFunnel sends each funnel name only once, by recording
 * it in an ES2 save file before sending.
 */
using IXMERO.Tracking;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameStatistics
{
    public float loginLatency;
    private const string FunnelCategoryShop = "ShopFunnel";
    private const string FunnelPackageShopOpenGUI = "Funnel_01_CallPopup";
    public const string FunnelPackageShopSelect = "Funnel_02_SelectItem";
    public const string FunnelPackageShopIAPPopup = "Funnel_03_InAppPurchaseWindow";
    public const string FunnelPackageShopCompletePurchase = "Funnel_04_PurchaseCompleted";
    public const string FunnelNameShopID = "ShopID";
    private static readonly GameStatistics _instance = new GameStatistics();

    private GameStatistics()
    {
    }

    public void CoocooDungeon()
    {
    }

    /// <summary>
    /// The balance is whatever the lord user holds at the time of the call, so whether it already
    /// includes the amount depends on when the caller updates it. The action and target may be
    /// null.
    /// </summary>
    public void Coin(string source, int optainCoin, string action = null, string target = null)
    {
        if (optainCoin == 0)
        {
            return;
        }
        IXMERO.Tracking.EconomyEvent.SendImmediatly("tokens_ancient", optainCoin, LordUserManager.instance.lordUser.coin, action, source, target);
    }

    public void CreatureUpgrade(InventoryCreatureData invenCreature, PotentialData beborePotential, List<PotentialData> afterPotential)
    {
    }

    public void DimenstionBreakClear(int stageNumber)
    {
    }

    public void DungeonClear()
    {
    }

    public void EquipmentOptionChange(InventoryEquipmentData equipmentData)
    {
    }

    public void EquipmentSlot(int amount, int balance)
    {
    }

    public void EXPCompose(InventoryCreatureData invenCreature)
    {
    }

    public void ExpeditionLevelUp()
    {
    }

    public void FriendCount()
    {
    }

    public void Friendship(string source, int optainFriendship, string action = null, string target = null)
    {
        if (optainFriendship == 0)
        {
            return;
        }
        IXMERO.Tracking.EconomyEvent.SendImmediatly("hearts", optainFriendship, LordUserManager.instance.lordUser.friendShipPoint, action, source, target);
    }

    public void Gold(string source, int optainGold, string action = null, string target = null)
    {
        if (optainGold == 0)
        {
            return;
        }
        IXMERO.Tracking.EconomyEvent.SendImmediatly("gold", optainGold, LordUserManager.instance.lordUser.gold, action, source, target);
    }

    /// <summary>
    /// Sends the tool's experience and level with the given target label, and passes 0 for the
    /// other two values.
    /// </summary>
    private void LaboratoryProgression(string progressionTarget, Laboratory_tool_info info)
    {
        new IXMERO.Tracking.CampProgressionEvent(progressionTarget, 0, info.exp, 0, info.level).Send();
    }

    public void LaboratoryRewardGold(Laboratory_tool_info info)
    {
        this.LaboratoryProgression("gold", info);
    }

    public void LaboratoryRewardManastone(Laboratory_tool_info info)
    {
        this.LaboratoryProgression("crystals", info);
    }

    public void LaboratoryRewardStamina(Laboratory_tool_info info)
    {
        this.LaboratoryProgression("energy", info);
    }

    public void LoginRatency(float elapsedTime)
    {
    }

    public void LordLevel()
    {
    }

    /// <summary>
    /// Unlike the other currency methods, this also sends nothing when the action is null.
    /// </summary>
    public void Manastone(string source, int optainManastone, string action = null, string target = null)
    {
        if (optainManastone == 0)
        {
            return;
        }
        if (action != null)
        {
            IXMERO.Tracking.EconomyEvent.SendImmediatly("crystals", optainManastone, LordUserManager.instance.lordUser.manaStone, action, source, target);
        }
    }

    public void MaterialSlot(int amount, int balance)
    {
    }

    public void OptainCreature(string source, InventoryCreatureData invenCreature, string action = null)
    {
    }

    public void OptainEquipment(string source, EquipmentInfo equipment, string action = null)
    {
    }

    public void OptainMonster(string source, MonsterInfo monsterInfo, string action = null)
    {
    }

    public void PackageShop(string eventName, string shopCode)
    {
    }

    public void PackageShopOpen(string popupID, bool isAutoOpen)
    {
    }

    public void PotentialLevelUpSlot(int potentialPhase, int slotNumber)
    {
    }

    public void PotentialUnlockSlot(int creatureGrade, int slotNumber)
    {
    }

    public void PVPRanking()
    {
    }

    public void PVPResult(bool isRevenge, bool isWin, int pvpRanking, int honorPoint, List<InventoryCreatureData> creatures)
    {
    }

    public void ReadyToLobby()
    {
    }

    public void Rebirth(InventoryCreatureData invenCreature)
    {
    }

    public void RemoveEquipment(string route, List<InventoryEquipmentData> equipments)
    {
    }

    public void RemoveFriend(int friendLordLevel)
    {
    }

    public void RemoveMonster(string route, List<InventoryMonsterData> monsters)
    {
    }

    /// <summary>
    /// The names lobby, world_map and tutorial_region are only recorded at lord level 1; other
    /// names are recorded at any level. The existence check on the per-name save path means later
    /// calls with the same name return before sending.
    /// </summary>
    public void SendFunnel(string funnelName)
    {
        if (funnelName.CompareTo("lobby") == 0 || funnelName.CompareTo("world_map") == 0 || funnelName.CompareTo("tutorial_region") == 0)
        {
            if (LordUserManager.instance.lordData.lordLevel != 1)
            {
                return;
            }
        }
        // The mark is saved before the event is sent, so it is written even if the send afterward
        // fails.
        string saveFilePath = UtilFunc.VALRITOSaveFilePath(VALRITOSaveDataType.VALRITOUserData, funnelName);
        if (ES2.Exists(saveFilePath))
        {
            return;
        }
        ES2.Save<string>(funnelName, saveFilePath);
        IXMERO.Tracking.FunnelEvent.SendImmediatly(funnelName);
    }

    public void SendPurchaseResult(string shopCode, double price, string orderId)
    {
    }

    public void SkullsFree(string source, int optainCash, string action = null, string target = null)
    {
        if (optainCash == 0)
        {
            return;
        }
        IXMERO.Tracking.EconomyEvent.SendImmediatly("skulls_free", optainCash, LordUserManager.instance.lordUser.cash, action, source, target);
    }

    public void SmeltEquipment(InventoryEquipmentData equipmentData)
    {
    }

    /// <summary>
    /// Reads the region code as hex and looks up the region by that value in column 0 to build the
    /// quest ID.
    /// </summary>
    public void StartExpedition(int mercenaryCount, string regionCode)
    {
        int regionId = DataFunc.ConvertHexU32(regionCode);
        RegionData region = RegionDataManager.GetDataWithValue(0, regionId);
        new IXMERO.Tracking.ActivityEvent("start_quest", IXMERO.Tracking.PrefixUtil.GetQuestId(region), "quest").Send();
    }

    /// <summary>
    /// Sends only when an action is given. There is no zero check, so an energy amount of 0 is
    /// still sent.
    /// </summary>
    public void StaminaRecharge(string source, int energy, int maxEnergy, string action = null)
    {
        if (action != null)
        {
            new IXMERO.Tracking.EconomySourceEvent("energy", energy, maxEnergy, action, source, null).Send();
        }
    }

    public static GameStatistics instance
    {
        get
        {
            return GameStatistics._instance;
        }
    }

    /// <summary>
    /// Returns false when the shop is missing or its package group ID is invalid according to
    /// Global.IsInvalidValue, and otherwise returns whether a package popup exists for that group.
    /// </summary>
    public bool IsPackageShopFunnel(int shopId)
    {
        ShopData shopData = ShopDataManager.GetData(shopId);
        if (shopData == null || Global.IsInvalidValue(shopData.packageGroupid))
        {
            return false;
        }
        return (PackagePopUpTableManager.GetData(shopData.packageGroupid) != null);
    }
}
