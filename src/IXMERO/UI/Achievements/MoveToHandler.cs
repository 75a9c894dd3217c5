/*
 * Shows an OK/Cancel prompt and, on OK, moves the player to the menu or dungeon list that the
 * achievement's place value maps to. Start opens the message box. OnMessageBoxResult first passes
 * the answer to OnResult, then switches on the place. Most branches check a menu unlock rule,
 * raise the "cannot move" alarm on failure, or else close the calling window, play the menu sound
 * and open the target. The shop, laboratory and dimension paths instead subscribe to an
 * EventGenerator event and finish in a callback that unsubscribes itself.
 */
using System;
using UnityEngine;

namespace IXMERO.UI.Achievements
{
    public class MoveToHandler
    {
        /// <summary>
        /// Signature of OnResult, which receives the button the player chose.
        /// </summary>
        public delegate void ResultType(MessageBoxResultType resultType);
        private Achievement achievement;
        /// <summary>
        /// The GameObject that menu sounds are played on.
        /// </summary>
        private GameObject owner;
        /// <summary>
        /// The window that closes on the way out to the target screen.
        /// </summary>
        private WindowType windowType;

        /// <summary>
        /// Public delegate field, invoked with either answer before any navigation starts. It can
        /// be null when nobody has subscribed.
        /// </summary>
        public ResultType OnResult;

        public MoveToHandler(Achievement achievement, GameObject owner, WindowType windowType)
        {
            this.achievement = achievement;
            this.owner = owner;
            this.windowType = windowType;
        }

        public void Start()
        {
            MessageBoxData messageBoxData = new MessageBoxData();
            messageBoxData.messageText = StringTableManager.GetString(ClientMessage.AchiveConfirmMoveMenu);
            messageBoxData.messageBoxButtonType = MessageBoxShowType.OK_CANCEL;
            // Navigation runs from this callback, not from Start, so nothing moves until the
            // player answers the box.
            messageBoxData.OnResultHandler += OnMessageBoxResult;

            MessageBoxManager.instance.RequestOpen(ref messageBoxData);
        }

        private void OnMessageBoxResult(MessageBoxResult result)
        {
            if (OnResult != null)
            {
                // Subscribers hear the answer even when navigation later fails an unlock check.
                OnResult(result.resultType);
            }

            // Only Cancel stops here; any other result type continues to navigation.
            if (result.resultType == MessageBoxResultType.Cancel)
            {
                return;
            }

            // Only desc is checked for null. The achievement itself is not checked, because
            // ClaimAchievementHandler returns before creating this handler when it is null.
            AchieveData data = achievement.desc;

            if (data == null)
            {
                return;
            }

            // The place number is read as a menu target. A value that matches no case falls
            // through the switch and nothing happens.
            AchievementToMenuType attribute = (AchievementToMenuType)data.place;

            switch (attribute)
            {
                case AchievementToMenuType.NormalDungeon:
                case AchievementToMenuType.NormalDungeonMission1:
                case AchievementToMenuType.NormalDungeonMission2:
                case AchievementToMenuType.NormalDungeonMission3:
                case AchievementToMenuType.BossDungeon:
                    // NormalDungeon and BossDungeon both map to Main, and Mission1 to Mission3 map
                    // to Sub00 to Sub02. For example, NormalDungeonMission2 gives Sub01 with
                    // isBossStage false.
                    DungeonMissionType dungeonMissionType = DungeonMissionType.None;

                    if (attribute == AchievementToMenuType.NormalDungeon)
                    {
                        dungeonMissionType = DungeonMissionType.Main;
                    }
                    else if (attribute == AchievementToMenuType.NormalDungeonMission1)
                    {
                        dungeonMissionType = DungeonMissionType.Sub00;
                    }
                    else if (attribute == AchievementToMenuType.NormalDungeonMission2)
                    {
                        dungeonMissionType = DungeonMissionType.Sub01;
                    }
                    else if (attribute == AchievementToMenuType.NormalDungeonMission3)
                    {
                        dungeonMissionType = DungeonMissionType.Sub02;
                    }
                    else if (attribute == AchievementToMenuType.BossDungeon)
                    {
                        dungeonMissionType = DungeonMissionType.Main;
                    }

                    bool isBossStage = (attribute == AchievementToMenuType.BossDungeon) ? true : false;

                    // GameRule picks the dungeon to use for the mission type and boss flag, and
                    // GoDungeon then checks whether it can be entered.
                    int dungeonID = GameRule.GetDungeonPossibleEnter(dungeonMissionType, isBossStage);
                    GoDungeon(dungeonID);
                    break;

                case AchievementToMenuType.FriendMenu:

                    if (GameRule.CanOpenMenuByDungeonClear(MenuLockType.Friend) == false)
                    {
                        AlarmManager.instance.AlarmClientMessage(ClientMessage.AchiveConfirmNoneMove, null);
                        return;
                    }

                    // The calling window is closed before FriendInfo opens. The friend screen's
                    // back target is then set to the lobby.
                    GUIManager.instance.CloseWindow(windowType);
                    SoundManager.PlaySFX(UISoundType.Button_MainMenu, owner, SoundDirectoryType.UIEffect);

                    FriendGUI friendGUI = GUIManager.instance.OpenAndReturnWindow(WindowType.FriendInfo) as FriendGUI;
                    friendGUI.SetBackMenu(FriendMenuTransferType.FriendMenuToLobby);
                    break;

                case AchievementToMenuType.HeroInventory:
                    // No unlock check is made here, unlike PotentialMenu, which checks its own
                    // lock before reaching the same inventory.
                    GoHeroInventory();
                    break;

                case AchievementToMenuType.LaboratoryMenu:

                    if (GameRule.CanOpenMenuByDungeonClear(MenuLockType.Laboratory) == false)
                    {
                        AlarmManager.instance.AlarmClientMessage(ClientMessage.AchiveConfirmNoneMove, null);
                        return;
                    }

                    // Removing before adding keeps the callback registered once, even if the
                    // prompt is answered more than once. The calling window is closed in
                    // OnLaboratoryOpen, not here.
                    EventGenerator.instance.OnLaboratoryOpenComplete -= OnLaboratoryOpen;
                    EventGenerator.instance.OnLaboratoryOpenComplete += OnLaboratoryOpen;

                    SoundManager.PlaySFX(UISoundType.Button_MainMenu, owner, SoundDirectoryType.UIEffect);

                    // The Create event is raised before the window is opened or fetched. The lord
                    // menu, option, equipment and inventory branches follow the same order.
                    EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.LaboratoryGUI);
                    GUIManager.instance.OpenWindow(WindowType.LaboratoryGUI);
                    break;

                case AchievementToMenuType.DailyDungeon:

                    if (GameRule.CanOpenMenuByDungeonClear(MenuLockType.DailyDungeon) == false)
                    {
                        AlarmManager.instance.AlarmClientMessage(ClientMessage.AchiveConfirmNoneMove, null);
                        return;
                    }

                    // A second gate: even with the menu unlocked, no valid daily dungeon id raises
                    // the alarm, and no window is closed.
                    int daillyDungeonID = GameRule.instance.GetDailyDungeonIDAsPossibleAndFirst();

                    if (Global.IsInvalidValue(daillyDungeonID))
                    {
                        AlarmManager.instance.AlarmClientMessage(ClientMessage.AchiveConfirmNoneMove, null);
                        return;
                    }

                    GUIManager.instance.CloseWindow(windowType);
                    SoundManager.PlaySFX(UISoundType.Button_MainMenu, owner, SoundDirectoryType.UIEffect);

                    GUIManager.instance.dungeonGUIManager.OnEnterDungeonList(daillyDungeonID);

                    break;

                case AchievementToMenuType.LostIslandDungeon:

                    if (GameRule.CanOpenMenuByDungeonClear(MenuLockType.LostIsland) == false)
                    {
                        AlarmManager.instance.AlarmClientMessage(ClientMessage.AchiveConfirmNoneMove, null);
                        return;
                    }

                    GUIManager.instance.CloseWindow(windowType);
                    SoundManager.PlaySFX(UISoundType.Button_MainMenu, owner, SoundDirectoryType.UIEffect);

                    // The lost island list is opened with a fixed id rather than one read from the
                    // achievement.
                    int lostIslandID = 2048;

                    GUIManager.instance.dungeonGUIManager.OnEnterDungeonList(lostIslandID);
                    break;

                case AchievementToMenuType.ExpeditionMenu:

                    if (GameRule.CanOpenMenuByDungeonClear(MenuLockType.Expedition) == false)
                    {
                        AlarmManager.instance.AlarmClientMessage(ClientMessage.AchiveConfirmNoneMove, null);
                        return;
                    }

                    GUIManager.instance.CloseWindow(windowType);
                    SoundManager.PlaySFX(UISoundType.Button_MainMenu, owner, SoundDirectoryType.UIEffect);

                    GUIManager.instance.OpenWindow(WindowType.Expedetion);
                    break;

                case AchievementToMenuType.LordMenu:

                    if (GameRule.CanOpenMenuByDungeonClear(MenuLockType.LordMenu) == false)
                    {
                        AlarmManager.instance.AlarmClientMessage(ClientMessage.AchiveConfirmNoneMove, null);
                        return;
                    }

                    GUIManager.instance.CloseWindow(windowType);
                    SoundManager.PlaySFX(UISoundType.Button_MainMenu, owner, SoundDirectoryType.UIEffect);

                    EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.LordMenu);
                    GUIManager.instance.OpenWindow(WindowType.LordMenu);
                    break;

                case AchievementToMenuType.RegionDungeonList:
                    // For this place, achieveUnique holds the region code, and the player's
                    // ability to enter that region is the gate.
                    int regionCode = data.achieveUnique;

                    if (GameRule.CanRegionEnter(regionCode, false) == false)
                    {
                        AlarmManager.instance.AlarmClientMessage(ClientMessage.AchiveConfirmNoneMove, null);
                        return;
                    }

                    GUIManager.instance.CloseWindow(windowType);
                    SoundManager.PlaySFX(UISoundType.Button_MainMenu, owner, SoundDirectoryType.UIEffect);

                    GUIManager.instance.dungeonGUIManager.OnEnterDungeonList(regionCode);
                    break;

                case AchievementToMenuType.HeroRecruit:

                    // For HeroRecruit, achieveUnique is a recruit id. The alarm is raised when
                    // there is no recruit data or its dungeon value is invalid.
                    CreatureRecruit recruitData = CreatureRecruitManager.GetData(data.achieveUnique);

                    if (recruitData == null || Global.IsInvalidValue(recruitData.dungeon))
                    {
                        AlarmManager.instance.AlarmClientMessage(ClientMessage.AchiveConfirmNoneMove, null);
                        return;
                    }

                    int heroDungeonId = recruitData.dungeon;

                    // A few fixed dungeon values route elsewhere: to the dimension, PvP or coin
                    // shop screens, to a fixed client message, to the recruit's own message, or to
                    // an event notice. Any other value goes through GoDungeon. Every branch
                    // returns, so no case falls through to the shop cases below.
                    switch (heroDungeonId)
                    {
                        case 161061270:
                            GoDimeionsion();
                            return;

                        case 161061271:
                            GoPVP();
                            return;

                        case 161061273:
                            GoShop(ShopUITabMenu.Coin);
                            return;

                        case 161061272:
                            AlarmManager.instance.AlarmClientMessage(ClientMessage.AchiveConfirmGetAchive, null);
                            return;

                        case 4194560:
                            AlarmManager.instance.AlarmClientMessage(recruitData.recruit, null);
                            return;

                        case 161061267:
                        {
                            // Without a valid event code, an empty message is shown.
                            string recruitMessage = string.Empty;

                            if (Global.IsValidValue(recruitData.eventCode))
                            {
                                EventCoinEventInfo eventInfo = EventManager.instance.GetCoinEventInfoAtCode(recruitData.eventCode);

                                // The game time zone offset is added as minutes to both dates. For
                                // example, an offset of 540 shows a 00:00 start as 09:00.
                                int timeZone = UtilFunc.GetGameTimeZoneOffset();
                                DateTime dtStart = eventInfo.startDay.AddMinutes(timeZone);
                                DateTime dtEnd = eventInfo.endDay.AddMinutes(timeZone);
                                int language = (int)GameConfig.instance.language;
                                // eventTitle is indexed by the integer value of the configured
                                // language.
                                recruitMessage = string.Format(StringTableManager.GetString(UIText.RecruitEvent), eventInfo.eventTitle[language], dtStart, dtEnd);
                            }

                            AlarmManager.instance.AlarmClientMessage(recruitMessage, null);
                            return;
                        }

                        default:
                            GoDungeon(heroDungeonId);
                            return;
                    }

                case AchievementToMenuType.ShopTabEquipment:
                case AchievementToMenuType.ShopTabCoin:

                    // Both shop tabs share the Shop lock. The calling window closes only in
                    // OnShopOpenComplete.
                    if (GameRule.CanOpenMenuByDungeonClear(MenuLockType.Shop) == false)
                    {
                        AlarmManager.instance.AlarmClientMessage(ClientMessage.AchiveConfirmNoneMove, null);
                        return;
                    }

                    ShopUITabMenu shopTab = ShopUITabMenu.None;

                    if (attribute == AchievementToMenuType.ShopTabEquipment)
                    {
                        shopTab = ShopUITabMenu.Equip;
                    }
                    else if (attribute == AchievementToMenuType.ShopTabCoin)
                    {
                        shopTab = ShopUITabMenu.Coin;
                    }

                    GoShop(shopTab);
                    break;

                case AchievementToMenuType.OptionETC:
                    // OptionETC has no unlock check. It closes the calling window, reopens the
                    // main lobby, and then opens the Option window on the Misc tab.
                    GUIManager.instance.CloseWindow(windowType);
                    GUIManager.instance.OpenWindow(WindowType.MainLobby);

                    SoundManager.PlaySFX(UISoundType.Button_MainMenu, owner, SoundDirectoryType.UIEffect);
                    EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.Option);
                    OptionGUI optionGUI = GUIManager.instance.GetWindow(WindowType.Option) as OptionGUI;
                    optionGUI.OpenWindow(OptionTabPageType.Misc);
                    break;

                case AchievementToMenuType.EquipmentInventory:

                    // Gated by the EquipSet lock. The equipment menu is told it was entered from
                    // the lobby.
                    if (GameRule.CanOpenMenuByDungeonClear(MenuLockType.EquipSet) == false)
                    {
                        AlarmManager.instance.AlarmClientMessage(ClientMessage.AchiveConfirmNoneMove, null);
                        return;
                    }

                    GUIManager.instance.CloseWindow(windowType);
                    SoundManager.PlaySFX(UISoundType.Button_MainMenu, owner, SoundDirectoryType.UIEffect);

                    EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.EquipmentMenu);
                    EquipmentMenuGUI equipGUI = GUIManager.instance.GetWindow(WindowType.EquipmentMenu) as EquipmentMenuGUI;
                    equipGUI.UpdateDisplay(EquipmentMenuTransferType.FromLobbyToEquipMenu);
                    break;

                case AchievementToMenuType.MonsterInventory:

                    // MonsterInventory has no unlock check. The inventory is initialised for
                    // monsters with 1, and its back target is set to the lobby before it opens.
                    GUIManager.instance.CloseWindow(windowType);
                    SoundManager.PlaySFX(UISoundType.Button_MainMenu, owner, SoundDirectoryType.UIEffect);

                    EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.InventoryMonster);
                    InventoryMonsterGUI inventoryGUI = GUIManager.instance.GetWindow(WindowType.InventoryMonster) as InventoryMonsterGUI;
                    inventoryGUI.Init(InventoryKind.Monster, 1);
                    inventoryGUI.SetBackMenu(MonsterInventoryTransferMenuType.MonsterInventoryToLobby);
                    inventoryGUI.OpenInventory();
                    break;

                case AchievementToMenuType.PotentialMenu:

                    // Same destination as HeroInventory, but gated by the potential grade-up lock.
                    if (GameRule.CanOpenMenuByDungeonClear(MenuLockType.PotentailGradeUP) == false)
                    {
                        AlarmManager.instance.AlarmClientMessage(ClientMessage.AchiveConfirmNoneMove, null);
                        return;
                    }

                    GoHeroInventory();
                    break;

                case AchievementToMenuType.DimensionMenu:
                    GoDimeionsion();
                    break;

                case AchievementToMenuType.PVPMenu:
                    GoPVP();
                    break;

                case AchievementToMenuType.SpecificDungeon:
                    // achieveUnique is read as a dungeon id here. Only entry to its region is
                    // checked, not entry to the dungeon as in GoDungeon. The region's dungeon list
                    // is what opens.
                    DungeonData dungeonData = DungeonDataManager.GetData(data.achieveUnique);

                    if (GameRule.CanRegionEnter(dungeonData.regionId, false) == false)
                    {
                        AlarmManager.instance.AlarmClientMessage(ClientMessage.AchiveConfirmNoneMove, null);
                        return;
                    }

                    GUIManager.instance.CloseWindow(windowType);
                    SoundManager.PlaySFX(UISoundType.Button_MainMenu, owner, SoundDirectoryType.UIEffect);
                    GUIManager.instance.dungeonGUIManager.OnEnterDungeonList(dungeonData.regionId);
                    break;
            }
        }

        /// <summary>
        /// Shared by the HeroInventory and PotentialMenu paths. It opens the player creature
        /// inventory after closing the calling window.
        /// </summary>
        private void GoHeroInventory()
        {
            GUIManager.instance.CloseWindow(windowType);
            SoundManager.PlaySFX(UISoundType.Button_MainMenu, owner, SoundDirectoryType.UIEffect);

            EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.InventoryCreature);
            InventoryCreatureGUI inventoryGUI = GUIManager.instance.GetWindow(WindowType.InventoryCreature) as InventoryCreatureGUI;
            inventoryGUI.Init(InventoryKind.Player, 1);
            inventoryGUI.OpenInventory();
        }

        /// <summary>
        /// Shared by the mission, boss and recruit paths. It checks that the dungeon can be
        /// entered, then opens the list of the dungeon's region rather than the dungeon itself.
        /// </summary>
        private void GoDungeon(int dungeonID)
        {
            if (GameRule.PossibleEnterDungeon(dungeonID) == false)
            {
                AlarmManager.instance.AlarmClientMessage(ClientMessage.AchiveConfirmNoneMove, null);
                return;
            }

            SoundManager.PlaySFX(UISoundType.Button_MainMenu, owner, SoundDirectoryType.UIEffect);
            GUIManager.instance.CloseWindow(windowType);

            DungeonData data = DungeonDataManager.GetData(dungeonID);
            GUIManager.instance.dungeonGUIManager.OnEnterDungeonList(data.regionId);
        }

        /// <summary>
        /// The calling window is not closed here. OnEventStartDimensionBreak closes it once the
        /// party view arrives, so it stays open if the start fails.
        /// </summary>
        private void GoDimeionsion()
        {
            if (GameRule.CanOpenMenuByDungeonClear(MenuLockType.DimensionBreak) == false)
            {
                AlarmManager.instance.AlarmClientMessage(ClientMessage.AchiveConfirmNoneMove, null);
                return;
            }

            // Removing before adding keeps a single registration across repeated calls.
            EventGenerator.instance.OnDimensionBreakNetworkEvent -= OnEventStartDimensionBreak;
            EventGenerator.instance.OnDimensionBreakNetworkEvent += OnEventStartDimensionBreak;

            // The same region list is opened again once RecvPartyView arrives.
            DimensionBreakManager.instance.OnEnterDungeonList(DimensionBreakManager.DimensionRegionId);
        }

        private void GoPVP()
        {
            // Gated by the PVP lock, then opens the PvP window in place of the calling window.
            if (GameRule.CanOpenMenuByDungeonClear(MenuLockType.PVP) == false)
            {
                AlarmManager.instance.AlarmClientMessage(ClientMessage.AchiveConfirmNoneMove, null);
                return;
            }

            GUIManager.instance.CloseWindow(windowType);
            SoundManager.PlaySFX(UISoundType.Button_MainMenu, owner, SoundDirectoryType.UIEffect);

            GUIManager.instance.OpenWindow(WindowType.PVP);
        }

        /// <summary>
        /// Makes no unlock check of its own. The shop-tab branch checks beforehand, while the
        /// HeroRecruit coin case calls it directly. The tab is stored, the shop list is requested,
        /// and the calling window closes in OnShopOpenComplete.
        /// </summary>
        private void GoShop(ShopUITabMenu tab)
        {
            SoundManager.PlaySFX(UISoundType.Button_MainMenu, owner, SoundDirectoryType.UIEffect);

            ShopManager.instance.SetOpenUITab(tab, -1);
            NetworkManager.instance.SendShopDataList();
            EventGenerator.instance.OnShopOpenComplete -= OnShopOpenComplete;
            EventGenerator.instance.OnShopOpenComplete += OnShopOpenComplete;
        }

        private void OnEventStartDimensionBreak(DimensionBreakNetworkEventType eventType, ErrorCodes errorCode)
        {
            if (EventGenerator.instance != null)
            {
                // Unsubscribes first, so each subscription is handled once. EventGenerator is
                // null-checked because the callback can arrive late.
                EventGenerator.instance.OnDimensionBreakNetworkEvent -= OnEventStartDimensionBreak;
            }

            // Only RecvPartyView and StartDimensionBreakFailed lead to an action.
            if (eventType != DimensionBreakNetworkEventType.RecvPartyView && eventType != DimensionBreakNetworkEventType.StartDimensionBreakFailed)
            {
                return;
            }

            if (eventType == DimensionBreakNetworkEventType.RecvPartyView)
            {
                GUIManager.instance.CloseWindow(windowType);
                SoundManager.PlaySFX(UISoundType.Button_MainMenu, owner, SoundDirectoryType.UIEffect);
                GUIManager.instance.dungeonGUIManager.OnEnterDungeonList(DimensionBreakManager.DimensionRegionId);
            }
            else
            {
                // On failure, the server alarm is raised with the fixed request name and the
                // received error code.
                AlarmManager.instance.AlarmServerMessage("REQ_STAGE_MATCHING", errorCode, string.Empty, null);
            }
        }

        private void OnShopOpenComplete()
        {
            if (EventGenerator.instance != null)
            {
                // Unsubscribes so a later shop open does not run this again.
                EventGenerator.instance.OnShopOpenComplete -= OnShopOpenComplete;
            }

            GUIManager.instance.CloseWindow(windowType);
            ShopTopInfoGUI gui = GUIManager.instance.GetWindow(WindowType.ShopTopMenu) as ShopTopInfoGUI;
            // Sends the shop's back button to the main lobby rather than to the closed window.
            gui.previousOpenWindowType = WindowType.MainLobby;
        }

        private void OnLaboratoryOpen()
        {
            if (EventGenerator.instance != null) 
            {
                EventGenerator.instance.OnLaboratoryOpenComplete -= OnLaboratoryOpen;
            }

            GUIManager.instance.CloseWindow(windowType);
            LaboratoryTopInfoGUI laboratoryTopGUI = GUIManager.instance.GetWindow(WindowType.LaborartoryTopMenu) as LaboratoryTopInfoGUI;
            // Sends the laboratory's back button to the main lobby.
            laboratoryTopGUI.previousOpenWindowType = WindowType.MainLobby;
        }
    }
}
