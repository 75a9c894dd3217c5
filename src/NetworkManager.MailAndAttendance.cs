/*
 * Handles the server responses for mail, dungeon-key checks, tutorials, daily resets, monthly
 * delivery and attendance popups. Every handler that takes (postString, responseString) first
 * deserializes the sent packet from postString and parses the response against it with
 * ParseRecievePacket. Most handlers then show a server alarm and stop on a non-NONE ERROR; a few
 * do extra work on that path first. On success, the returned data is written into singleton
 * managers (mail, inventories, lord user, tutorials, attendance), and EventGenerator events are
 * raised afterwards so listening UI can refresh. Reading mail applies rewards according to the
 * mail's resource type and removes the mail from the current mailbox before the GetMail or
 * GetAllMail event fires.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class NetworkManager : MonoBehaviour, NPA.INPListenerType, NPA.INPListener, NPA.INPRecvNotificationListener, NPA.INPBannerListener, NPA.INPOnCloseListener, NPA.INPPlateListener
{
    /// <summary>
    /// Works from a GET_MAIL_INFO result. It warns about expired mail, records each kind's server
    /// total, and decides how many mails of the kind stored in mailRequsetTempInfo to request.
    /// Example: the local box holds 30 mails and the server reports 45 for the requested kind, so
    /// 15 are requested along with the last local mailID. The recomputed count is used only when
    /// the kind matches and IsValidValue accepts that last ID. Otherwise the default of 200 stands.
    /// </summary>
    private void ProcessGetMailList(Packet_GET_MAIL_INFO sendPacket, Result_GET_MAIL_INFO result)
    {
        // 만료된 우편을 찾았을때.
        if (result.mail_expire_count > 0)
        {
            // The OK-only message box formats the expired-mail count into the string-table text.
            MessageBoxData messageBoxData = new MessageBoxData();
            messageBoxData.messageText = string.Format(StringTableManager.GetString(ClientMessage.MailFoundExpiredMails), result.mail_expire_count);
            messageBoxData.messageBoxButtonType = MessageBoxShowType.OK;
            MessageBoxManager.instance.RequestOpen(ref messageBoxData);
        }

        // 우편 개수 계산.
        MailRequsetTempInfo mailRequsetTempInfo = MailManager.instance.mailRequsetTempInfo;

        // Stays -1 when the current box is empty, and is passed to SendGetMailList unchanged in
        // that case.
        long mailIDInPacket = -1;
        // Default request size, used unless a matching kind with a valid last mail ID recomputes
        // it below.
        int requestedMailCount = 200;

        // This is the currently selected mailbox, while the subtraction below uses
        // GetMailBox(mailKind). The two match only when the current box is the requested kind.
        List<MailInfo> localMailContainer = MailManager.instance.GetCurrentMailBox().mailContainer;
        if (localMailContainer.Count > 0)
        {
            // The container's last entry supplies the mail ID sent with the request.
            mailIDInPacket = localMailContainer[localMailContainer.Count - 1].mailID;
        }

        var mailCountList = result.mail_count_list;
        if (mailCountList != null)
        {
            for (int i = 0; i < mailCountList.Count; i++)
            {
                MailKind mailKind = mailCountList[i].m_kind;
                // Only the requested kind can change the count; the other kinds in the list only
                // update their totals.
                if (mailKind == mailRequsetTempInfo.mailKind && Global.IsValidValue(mailIDInPacket)) // 마지막 메일 아이디가 있는지 체크.
                {
                    // 전체 개수 - 로컬 메일 개수
                    requestedMailCount = mailCountList[i].mail_count - MailManager.instance.GetMailBox(mailKind).mailContainer.Count;
                }

                // Every kind in the list gets its totalMailCount set, whether or not it is the
                // requested one.
                MailManager.instance.GetMailBox(mailKind).totalMailCount = mailCountList[i].mail_count;
            }
        }

        // Zero or less means the local box already holds at least the server total. No request is
        // sent, and only an UpdateList event with 0 is raised.
        if (requestedMailCount <= 0)
        {
            EventGenerator.instance.UpdateMail(MailEventType.UpdateList, 0);
        }
        else
        {
            instance.SendGetMailList(mailRequsetTempInfo.mailKind, mailIDInPacket, requestedMailCount);
        }
    }

    /// <summary>
    /// Merges a returned mail list into the current mailbox and raises a single UpdateList event.
    /// </summary>
    private void OnGetMailList(string postString, string responseString)
    {
        // Sets the packet lock's waiting time to 3 before the response is parsed.
        PacketLockManager.instance.waitingServerTime = 3;

        Packet_GET_MAIL_LIST sendPacket = UtilFunc.JsonDeserialize<Packet_GET_MAIL_LIST>(postString);
        Result_GET_MAIL_LIST result = ParseRecievePacket<Result_GET_MAIL_LIST>(sendPacket, responseString, null);
        if (result.ERROR != ErrorCodes.NONE)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        MailBox mailBox = MailManager.instance.GetCurrentMailBox();

        // 기존 메일이 있는가?
        bool hasExistMail = mailBox.mailContainer.Count > 0;
        // hasExistMail is computed once, before the loop. When the box started empty, the GetMail
        // lookup is skipped for the whole batch, and every returned mail is added without a
        // duplicate check.
        foreach (var eachMail in result.mails)
        {
            // 이미 존재 하는 우편 인 경우.
            if (hasExistMail && mailBox.GetMail(eachMail.mail_idx) != null) // 중복된 데이터 체크.
            {
                continue;
            }

            var newMail = new MailInfo(eachMail);
            mailBox.AddMail(newMail);
        }

        // Raised even when every returned mail was skipped as a duplicate.
        EventGenerator.instance.UpdateMail(MailEventType.UpdateList, 0);
    }

    /// <summary>
    /// Applies the reward of one opened mail. The mail's resource type, taken from
    /// recv_mail.item_type, picks which response lists are read. The mail is then removed from the
    /// current box, any permanent achievements are announced, and a GetMail event is raised. On
    /// failure, only an expired-mail error changes local state.
    /// </summary>
    public void OnReadMail(string postString, string responseString)
    {
        Packet_READ_MAIL sendPacket = UtilFunc.JsonDeserialize<Packet_READ_MAIL>(postString);
        Result_READ_MAIL result = ParseRecievePacket<Result_READ_MAIL>(sendPacket, responseString, null);
        if (result.ERROR != ErrorCodes.NONE)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);

            // 에러코드가 만료된 우편이면 클라이언트에서 해당 우편을 지움. 지우려는 우편이 없으면 fail로 결과가 나오므로 서버에서 처리하지 않음.
            if (result.ERROR == ErrorCodes.ERROR_MAIL_EXPIRED)
            {
                // The expired mail is dropped locally and GetMail is raised so the list no longer
                // shows it.
                MailManager.instance.GetCurrentMailBox().RemoveMail(sendPacket.read_idx);
                EventGenerator.instance.UpdateMail(MailEventType.GetMail);
            }

            return;
        }

        ServerResourceType mailType = (ServerResourceType)result.recv_mail.item_type;

        MailBox mailBox = MailManager.instance.GetCurrentMailBox();
        // Source and action come from the local copy of the mail. They must be read before
        // RemoveMail near the end of the method, while the mail is still in the box.
        string from = IXMERO.Tracking.MailUtil.GetSource(mailBox.GetMail(result.recv_mail.mail_idx));
        string action = IXMERO.Tracking.MailUtil.GetAction(mailBox.GetMail(result.recv_mail.mail_idx));
        switch (mailType)
        {
            case ServerResourceType.Cash:
            case ServerResourceType.Gold:
            case ServerResourceType.FriendShipPoint:
            case ServerResourceType.Manastone:
            case ServerResourceType.Coin:
            case ServerResourceType.Stamina:
            case ServerResourceType.Cash_jewelry:
            // RESOURCE -------------
                if (mailType == ServerResourceType.FriendShipPoint)
                {
                    // Each resource diff is the new server value minus the cached value, so it
                    // must be taken before UpdateServerData below. Example: server gold 1500 and
                    // cached gold 1200 log 300.
                    int diff = result.lord_info.friendship_point - LordUserManager.instance.lordUser.friendShipPoint;
                    GameStatistics.instance.Friendship(from, diff, action);
                }
                else if (mailType == ServerResourceType.Gold)
                {
                    int diff = result.lord_info.gold - LordUserManager.instance.lordUser.gold;
                    GameStatistics.instance.Gold(from, diff, action);
                }
                else if (mailType == ServerResourceType.Cash || mailType == ServerResourceType.Cash_jewelry)
                {
                    // The cash diff is jewelry plus cash_jewelry, with a negative cash_jewelry
                    // counted as 0, minus the cached cash. Example: jewelry 100, cash_jewelry -1
                    // and cached cash 80 give 20.
                    int diff = result.lord_info.jewelry;
                    diff += result.lord_info.cash_jewelry >= 0 ? result.lord_info.cash_jewelry : 0;
                    diff -= LordUserManager.instance.lordUser.cash;
                    GameStatistics.instance.SkullsFree(from, diff, action);
                }
                else if (mailType == ServerResourceType.Coin)
                {
                    int diff = result.lord_info.coin - LordUserManager.instance.lordUser.coin;
                    GameStatistics.instance.Coin(from, diff, action);
                }
                else if (mailType == ServerResourceType.Manastone)
                {
                    int diff = result.lord_info.manastone - LordUserManager.instance.lordUser.manaStone;
                    GameStatistics.instance.Manastone(from, diff, action);
                }

                // Runs for every resource case, including Stamina, which logs no statistic. The
                // flags it returns tell UpdateLordInfo what changed.
                LordFlag newFlag = LordUserManager.instance.UpdateServerData(result.lord_info);
                EventGenerator.instance.UpdateLordInfo(newFlag);
                break;

            // EVENT COIN -------------
            case ServerResourceType.EventCoin:
                LordUser lordUser = LordUserManager.instance.lordUser;
                // Each event-coin code is set to the count sent by the server, not incremented.
                for (int i = 0; i < result.event_coins.Count; i++)
                    lordUser.SetEventCoin(result.event_coins[i].ecoin_code, result.event_coins[i].ecoin_count);

                EventGenerator.instance.UpdateLordInfo(LordFlag.EventCoin);
                break;

            // EQUIPMENTS -------------
            case ServerResourceType.Equipment:
                // Each equipment is added to inventory, marked as newly obtained by its
                // instanceId, and logged with the mail's source and action.
                for (int i = 0; i < result.equipments.Count; i++)
                {
                    var equipment = new InventoryEquipmentData(result.equipments[i]);
                    InventoryEquipmentManager.instance.AddItem(equipment);
                    InventoryEquipmentManager.instance.SaveNewEquipmentOptain(equipment.instanceId);

                    GameStatistics.instance.OptainEquipment(from, result.equipments[i], action);
                }

                // equip_books may be null. When present, all entries are added first and the
                // dictionary is saved once.
                if (result.equip_books != null)
                {
                    foreach (var equip_book in result.equip_books)
                    {
                        EquipmentDictionaryManager.instance.AddEquipmentDataID(equip_book.equip_code, equip_book.book_idx);
                    }

                    EquipmentDictionaryManager.instance.SaveEquipmentDictionary();
                }

                break;

            // MONSTERS -------------
            case ServerResourceType.Monster:
                // Each monster is added, marked as newly obtained, and logged.
                for (int i = 0; i < result.monsters.Count; i++)
                {
                    var monster = new InventoryMonsterData(result.monsters[i]);
                    InventoryMonsterManager.instance.AddItem(monster);
                    InventoryMonsterManager.instance.SaveNewCreatureOptain(monster.instanceId);

                    GameStatistics.instance.OptainMonster(from, result.monsters[i], action);
                }
                break;

            // COSTUME -------------
            case ServerResourceType.Costume:
                // A costume for a lord table ID goes to the lord data. Otherwise it is attached to
                // the owned creature of the same kind, if one exists. With neither, it only enters
                // the costume inventory.
                for (int i = 0; i < result.costumes.Count; ++i)
                {
                    InventoryCostumeData costume = new InventoryCostumeData(result.costumes[i]);
                    InventoryCostumeManager.instance.AddItem(costume);
                    InventoryCreatureData creatureData = InventoryCreatureManager.instance.GetItemAsSameCreature(costume.data.creatureId);
                    if (GameRule.instance.IsLordTableID(costume.data.creatureId))
                        LordUserManager.instance.lordData.AddRetentionCostumes(costume.data);
                    else if (creatureData != null)
                        creatureData.AddRetentionCostumes(costume);
                }

                // The costume GUI list is refreshed once, after all costumes are added.
                InventoryCostumeManager.instance.UpdateGUIList();
                break;

            // ITEM -------------
            case ServerResourceType.Item:
                for (int i = 0; i < result.items.Count; ++i)
                {
                    // UpdateItem returns the updated inventory entry. Item type 17 additionally
                    // triggers a ChattingSendSoulGear call.
                    InventoryItemData itemData = InventoryItemManager.instance.UpdateItem(result.items[i], from, action);

                    if (itemData.itemType.type == 17)
                        instance.ChattingSendSoulGear(SoulGearGoodsGetType.GetSummmonItem, null);
                }
                break;

            // SOUL_GEAR -------------
            case ServerResourceType.SoulGear:
				// Each soul gear whose creature is owned is attached to it, and the creature's
				// dynamic data is recomputed.
				if (result.soulgears != null)
				{
					for (int i = 0; i < result.soulgears.Count; ++i)
                	{
                    	InventorySoulGearData soulgear = new InventorySoulGearData(result.soulgears[i]);
                    	InventorySoulGearManager.instance.AddItem(soulgear);
                    	InventoryCreatureData creatureData = InventoryCreatureManager.instance.GetItemAsSameCreature(soulgear.data.creatureId);
                    	if (creatureData != null)
                    	{
                        	creatureData.AddRetentionSoulGear(soulgear);
                        	creatureData.UpdateDynamicData();
                    	}
                	}
				}
                break;
            case ServerResourceType.Gene:
                {
                    // Each gene code arrives as hex and is converted before the gene data lookup.
                    // UpdateGene then applies the entry with the mail's source and action.
                    for (int i = 0; i < result.genes.Count; ++i)
                    {
                        int gene_code = (int)DataFunc.ConvertHexU32(result.genes[i].gene_code);
                        GeneData gene = GeneDataManager.instance.GetGeneData(gene_code);
                        int gene_havecount = gene.haveCount;
                        GeneDataManager.instance.UpdateGene(result.genes[i], from, action);
                    }

                    // Each new creature is given every costume and soul gear already in inventory
                    // that GetCreatureNumbering reports as the same creature. It is then queued as
                    // a DNA reward hero, and PlayReward runs once after all of them.
                    if (result.creatures.Count > 0)
                    {
                        for (int i = 0; i < result.creatures.Count; ++i)
                        {
                            InventoryCreatureData item = new InventoryCreatureData(result.creatures[i], LordType.Normal);
                            InventoryCreatureManager.instance.AddItem(item);
                            GameRule.CreatureNumberingInfo numbering = GameRule.GetCreatureNumbering(item.dataId);
                            foreach (InventoryCostumeData costume in InventoryCostumeManager.instance.items)
                            {
                                GameRule.CreatureNumberingInfo costumeNumbering = GameRule.GetCreatureNumbering(costume.data.creatureId);
                                if ((numbering.IsSameCreature(costumeNumbering) == false))
                                    continue;
                                item.AddRetentionCostumes(costume);
                            }
                            foreach (InventorySoulGearData soulgear in InventorySoulGearManager.instance.items)
                            {
                                GameRule.CreatureNumberingInfo soulgearNumbering = GameRule.GetCreatureNumbering(soulgear.data.creatureId);
                                if ((numbering.IsSameCreature(soulgearNumbering) == false))
                                    continue;
                                item.AddRetentionSoulGear(soulgear);
                            }
                            RewardPopupManager.instance.AddRewardHero(item, RecruitType.DNA);
                            GameStatistics.instance.OptainCreature(from, item, action);
                        }
                        RewardPopupManager.instance.PlayReward();
                    }
                }


                break;
            //-------Gacha--------
            case ServerResourceType.Gacha:
            case ServerResourceType.GachaSet:
			case ServerResourceType.GuildGacha:
                // For gacha mails, the mail's first field holds the shop ID in hex. The ShopData
                // lookup may return null, which the event check below guards against.
                MailInfo gachaMail = mailBox.GetMail(sendPacket.read_idx);
                int shopID = (int)DataFunc.ConvertHexU32(gachaMail[0]);
                ShopData data = ShopDataManager.GetData(shopID);
                // These arrays are sized from the response and handed to StartDirection.
                // itemCounts ends up holding the amount gained per item, not totals.
                InventoryEquipmentData[] equipmentDatas = new InventoryEquipmentData[result.equipments.Count];
                InventoryItemData[] itmeDatas = new InventoryItemData[result.items.Count];
                int[] itemCounts = new int[result.items.Count];

                for (int i = 0; i < result.equipments.Count; i++)
                {
                    equipmentDatas[i] = new InventoryEquipmentData(result.equipments[i]);
                    InventoryEquipmentManager.instance.AddItem(equipmentDatas[i]);
                    InventoryEquipmentManager.instance.SaveNewEquipmentOptain(equipmentDatas[i].instanceId);

                    // The equip-goods event fires only for mail not sent as Cheat, with shop data
                    // found, for a set equipment whose secretegrade is at least 2.
                    if (gachaMail.mailSendType != MailSendType.Cheat &&
                        data != null &&
                        equipmentDatas[i].isSetEquip() == true &&
                        equipmentDatas[i].data.secretegrade >= 2)
                        EventGenerator.instance.UpdateEquipGoodsGet(EquipGoodsGetType.Gacha, equipmentDatas[i].instanceId, data.shopId);
                }

                if (result.equip_books != null)
                {
                    foreach (var equip_book in result.equip_books)
                    {
                        EquipmentDictionaryManager.instance.AddEquipmentDataID(equip_book.equip_code, equip_book.book_idx);
                    }

                    EquipmentDictionaryManager.instance.SaveEquipmentDictionary();
                }

                for (int i = 0; i < result.items.Count; i++)
                {
                    int itemCode = (int)DataFunc.ConvertHexU32(result.items[i].item_code);
                    // itemCounts[i] first holds the count before the update, then the difference
                    // after it. Example: 4 before and 7 after store 3.
                    itemCounts[i] = InventoryItemManager.instance.GetItemCount(itemCode);

                    itmeDatas[i] = InventoryItemManager.instance.UpdateItem(result.items[i], from, action);

                    itemCounts[i] = itmeDatas[i].count - itemCounts[i];

                    if (itmeDatas[i].itemType.type == 17)
                        instance.ChattingSendSoulGear(SoulGearGoodsGetType.GetSummmonItem, null);
                }

                // Direct GUI is switched off and the mail kind is stored in reserveOpenMailKind
                // before the gacha direction starts.
                GUIManager.instance.SetActiveForDirect(false);
                MailManager.instance.reserveOpenMailKind = result.recv_mail.m_kind;

                GachaManager.instance.StartDirection(data, null, equipmentDatas, itmeDatas, itemCounts, WindowType.Mail);
                break;

            case ServerResourceType.String:
                // String mails carry their message in the first field, which is shown as a client
                // alarm.
                MailInfo mailInfo = mailBox.GetMail(sendPacket.read_idx);
                AlarmManager.instance.AlarmClientMessage(mailInfo[0]);
                break;

            default:
                break;
        }

        // Every successful read removes the mail, including resource types that fall through to
        // default.
        mailBox.RemoveMail(sendPacket.read_idx);

        //---------permanent_achieve
        bool isExistMessage = false;
        // Each achievement flagged true is marked as subjected and its notification is queued.
        // Notify and the menu badge then fire once if any were queued.
        if ((result.permanent_achieve_arr != null))
        {
            foreach (var permanent_achieve in result.permanent_achieve_arr)
            {
                if (permanent_achieve.permanent_achieve == true)
                {
                    SystemNotificationManager.instance.Enqueue(
                        AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(permanent_achieve.acv_permanent_code))
                        );
                    isExistMessage = true;
                }
            }
        }
        if (isExistMessage == true)
        {
            SystemNotificationManager.instance.Notify();
            EventGenerator.instance.UpdateMenuNotify(MenuNotifyType.ShowNewAchieve, true);
        }

        // GetMail is raised last, after the mail is removed and the rewards are applied.
        EventGenerator.instance.UpdateMail(MailEventType.GetMail);
    }

    /// <summary>
    /// Applies a batch read. Mail IDs that the server listed in error_list are alarmed and skipped.
    /// Each other ID is counted, has its resource amount logged, and is removed locally. Rewards
    /// then come from the response's combined lists, and a summary alarm shows the success count.
    /// Lord info is updated last, only when present.
    /// </summary>
    public void OnReadMailAll(string postString, string responseString)
    {
        Packet_READ_MAIL_ALL sendPacket = UtilFunc.JsonDeserialize<Packet_READ_MAIL_ALL>(postString);
        Result_READ_MAIL_ALL result = ParseRecievePacket<Result_READ_MAIL_ALL>(sendPacket, responseString, null);
        if (result.ERROR != ErrorCodes.NONE)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // Counts the read IDs that did not appear in error_list.
        int successCount = 0;

        MailBox mailBox = MailManager.instance.GetCurrentMailBox();
        // The count is taken before any removal, so the summary message can tell whether every
        // mail in the box was requested.
        int oldMailBoxCount = mailBox.mailContainer.Count;
        // These keep the source and action of the last successful mail, and stay null if none
        // succeeded. All reward logging after the loop uses them.
        string from = null;
        string action = null;
        for (int i = 0; i < sendPacket.read_list.Count; ++i)
        {
            long mailRead = sendPacket.read_list[i];
            if ((result.error_list != null) && (result.error_list.Length > 0))
            {
                bool existErrorCode = false;
                for (int j = 0; j < result.error_list.Length; ++j)
                {
                    // Only the first matching error entry is alarmed for a given mail ID.
                    if (mailRead == result.error_list[j].mail_idx)
                    {
                        existErrorCode = true;
                        AlarmManager.instance.AlarmServerMessage(result.CMD, result.error_list[j].error_code);
                        break;
                    }
                }
                if (existErrorCode)
                    continue;
            }
            ++successCount;
            MailInfo mailInfo = mailBox.GetMail(mailRead);

            from = IXMERO.Tracking.MailUtil.GetSource(mailInfo);
            action = IXMERO.Tracking.MailUtil.GetAction(mailInfo);
            if (mailInfo.serverResourceType == ServerResourceType.FriendShipPoint)
            {
                // Batch statistics log the amount stored in the mail's first field, parsed as an
                // int, rather than a server-side diff.
                int friendship = int.Parse(mailInfo[0]);
                GameStatistics.instance.Friendship(from, friendship, action);
            }
            else if (mailInfo.serverResourceType == ServerResourceType.Gold)
            {
                int gold = int.Parse(mailInfo[0]);
                GameStatistics.instance.Gold(from, gold, action);
            }
            else if (mailInfo.serverResourceType == ServerResourceType.Cash || mailInfo.serverResourceType == ServerResourceType.Cash_jewelry)
            {
                int fSkulls = int.Parse(mailInfo[0]);
                GameStatistics.instance.SkullsFree(from, fSkulls, action);
            }
            else if (mailInfo.serverResourceType == ServerResourceType.Coin)
            {
                int coin = int.Parse(mailInfo[0]);
                GameStatistics.instance.Coin(from, coin, action);
            }
            else if (mailInfo.serverResourceType == ServerResourceType.Manastone)
            {
                int manastone = int.Parse(mailInfo[0]);
                GameStatistics.instance.Manastone(from, manastone, action);
            }

            // Only mails that were not listed in error_list are removed.
            mailBox.RemoveMail(mailRead);
        }

        // Event-coin counts are set absolutely, and the EventCoin lord flag is raised once.
        if (result.event_coins != null)
        {
            LordUser lordUser = LordUserManager.instance.lordUser;
            for (int i = 0; i < result.event_coins.Count; i++)
                lordUser.SetEventCoin(result.event_coins[i].ecoin_code, result.event_coins[i].ecoin_count);

            EventGenerator.instance.UpdateLordInfo(LordFlag.EventCoin);
        }

        // Monsters, equipments, items, genes, creatures, costumes and soul gears below all follow
        // the single-mail handling, each guarded against a null list.
        if ((result.monsters != null) && (result.monsters.Count > 0))
        {
            foreach (var monster in result.monsters)
            {
                var creature = new InventoryMonsterData(monster);
                InventoryMonsterManager.instance.AddItem(creature);
                InventoryMonsterManager.instance.SaveNewCreatureOptain(creature.instanceId);

                GameStatistics.instance.OptainMonster(from, monster, action);
            }
        }

        if ((result.equipments != null) && (result.equipments.Count > 0))
        {
            foreach (var equipment in result.equipments)
            {
                var item = new InventoryEquipmentData(equipment);
                InventoryEquipmentManager.instance.AddItem(item);
                InventoryEquipmentManager.instance.SaveNewEquipmentOptain(item.instanceId);

                GameStatistics.instance.OptainEquipment(from, equipment, action);
            }
        }

        if (result.equip_books != null)
        {
            foreach (var equip_book in result.equip_books)
            {
                EquipmentDictionaryManager.instance.AddEquipmentDataID(equip_book.equip_code, equip_book.book_idx);
            }

            // The equipment dictionary is saved once, after all book entries are added.
            EquipmentDictionaryManager.instance.SaveEquipmentDictionary();
        }

        if ((result.items != null) && (result.items.Count > 0))
        {
            foreach (var item in result.items)
            {
                InventoryItemData inventoryItem = InventoryItemManager.instance.UpdateItem(item, from, action);

                // Item type 17 triggers the same ChattingSendSoulGear call as in the single-mail
                // read.
                if (inventoryItem.itemType.type == 17)
                    instance.ChattingSendSoulGear(SoulGearGoodsGetType.GetSummmonItem, null);
            }
        }

        if ((result.genes != null) && (result.genes.Count > 0))
        {
            for (int i = 0; i < result.genes.Count; ++i)
            {
                int gene_code = (int)DataFunc.ConvertHexU32(result.genes[i].gene_code);
                GeneData gene = GeneDataManager.instance.GetGeneData(gene_code);
                int gene_havecount = gene.haveCount;
                GeneDataManager.instance.UpdateGene(result.genes[i], from, action);
            }
        }

        if ((result.creatures != null) && (result.creatures.Count > 0))
        {
            foreach (var creature in result.creatures)
            {
                // New creatures pick up matching costumes and soul gears already in inventory and
                // are queued as DNA reward heroes. The popup itself is played later, from the
                // summary box callback.
                InventoryCreatureData inventoryCreature = new InventoryCreatureData(creature, LordType.Normal);
                InventoryCreatureManager.instance.AddItem(inventoryCreature);
                GameRule.CreatureNumberingInfo numbering = GameRule.GetCreatureNumbering(inventoryCreature.dataId);

                //머리띠, 무기착용
                foreach (InventoryCostumeData costume in InventoryCostumeManager.instance.items)
                {
                    GameRule.CreatureNumberingInfo costumeNumbering = GameRule.GetCreatureNumbering(costume.data.creatureId);
                    if (numbering.IsSameCreature(costumeNumbering) == false)
                        continue;
                    inventoryCreature.AddRetentionCostumes(costume);
                }
                foreach (InventorySoulGearData soulgear in InventorySoulGearManager.instance.items)
                {
                    GameRule.CreatureNumberingInfo soulgearNumbering = GameRule.GetCreatureNumbering(soulgear.data.creatureId);
                    if (numbering.IsSameCreature(soulgearNumbering) == false)
                        continue;
                    inventoryCreature.AddRetentionSoulGear(soulgear);
                }

                RewardPopupManager.instance.AddRewardHero(inventoryCreature, RecruitType.DNA);
                GameStatistics.instance.OptainCreature(from, inventoryCreature, action);
            }
        }

        if ((result.costumes != null) && (result.costumes.Count > 0))
        {
            foreach (var costume in result.costumes)
            {
                InventoryCostumeData item = new InventoryCostumeData(costume);
                InventoryCostumeManager.instance.AddItem(item);
                // A lord table ID sends the costume to the lord data, and otherwise it goes to an
                // owned creature of the same kind. Costume inventory GUI is refreshed once
                // afterwards.
                InventoryCreatureData creatureData = InventoryCreatureManager.instance.GetItemAsSameCreature(item.data.creatureId);
                if (GameRule.instance.IsLordTableID(item.data.creatureId))
                    LordUserManager.instance.lordData.AddRetentionCostumes(item.data);
                else if (creatureData != null)
                    creatureData.AddRetentionCostumes(item);
            }
            InventoryCostumeManager.instance.UpdateGUIList();
        }

        if (result.soulgears != null)
        {
            foreach (var soulgear in result.soulgears)
            {
                InventorySoulGearData item = new InventorySoulGearData(soulgear);
                InventorySoulGearManager.instance.AddItem(item);
                // Soul gear attaches only to an owned creature of the same kind, which then
                // recomputes its dynamic data.
                InventoryCreatureData creatureData = InventoryCreatureManager.instance.GetItemAsSameCreature(item.data.creatureId);
                if (creatureData != null)
                {
                    creatureData.AddRetentionSoulGear(item);
                    creatureData.UpdateDynamicData();
                }
            }
        }

        string message = null;
        // If the number of IDs sent equals the mailbox size before removal, the "all mail" text is
        // used; otherwise the variant for excluded mail is used. Both show successCount. Example:
        // 10 mails in the box, 10 sent and 2 errors give the all-mail text with 8.
        if (sendPacket.read_list.Count == oldMailBoxCount)
            message = string.Format(StringTableManager.GetString(UIText.MailResultGetAllMail), successCount.ToString());
        else
            message = string.Format(StringTableManager.GetString(UIText.MailResultGetAllMailWithoutExceptionMail), successCount.ToString());

        // When creatures were received, the summary box gets a callback so the reward popup plays
        // after the player confirms.
        if ((result.creatures != null) && (result.creatures.Count > 0))
        {
            AlarmManager.instance.AlarmClientMessage(message, OnResultPlayMailReward);
        }
        else
        {
            AlarmManager.instance.AlarmClientMessage(message);
        }

        //---------permanent_achieve
        bool isExistMessage = false;
        if ((result.permanent_achieve_arr != null))
        {
            foreach (var permanent_achieve in result.permanent_achieve_arr)
            {
                if (permanent_achieve.permanent_achieve == true)
                {
                    SystemNotificationManager.instance.Enqueue(
                        AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(permanent_achieve.acv_permanent_code))
                        );
                    isExistMessage = true;
                }
            }
        }
        if (isExistMessage == true)
        {
            SystemNotificationManager.instance.Notify();
            EventGenerator.instance.UpdateMenuNotify(MenuNotifyType.ShowNewAchieve, true);
        }

        // GetAllMail is raised before lord info is applied.
        EventGenerator.instance.UpdateMail(MailEventType.GetAllMail);

        // lord_info can be absent in a batch result. The lord data and its flags are updated only
        // when it is present.
        if (result.lord_info == null)
            return;

        LordFlag newFlag = LordUserManager.instance.UpdateServerData(result.lord_info);
        EventGenerator.instance.UpdateLordInfo(newFlag);
    }
    /// <summary>
    /// Plays the queued reward heroes only when the summary box is closed with OK.
    /// </summary>
    private void OnResultPlayMailReward(MessageBoxResult result)
    {
        if (result.resultType != MessageBoxResult.ResultType.RESULT_OK)
            return;

        RewardPopupManager.instance.PlayReward();
    }

    /// <summary>
    /// On failure, the saved game snapshot is destroyed before the alarm. On success, the stage is
    /// restored with use_reborn, and a challenge-start tracking event is sent with the dungeon ID
    /// derived from dg_code.
    /// </summary>
    public void OnCheckDungeonKey(string postString, string responseString)
    {
        Packet_CHECK_DUNGEON_KEY packet = UtilFunc.JsonDeserialize<Packet_CHECK_DUNGEON_KEY>(postString);
        Result_CHECK_DUNGEON_KEY result = ParseRecievePacket<Result_CHECK_DUNGEON_KEY>(packet, responseString, null);
        if (result.ERROR != ErrorCodes.NONE)
        {
            GameSnapShotSystem.instance.DestroySnapShot();

            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        GameApp.instance.RestoreGameStage(result.use_reborn);
        IXMERO.Tracking.ChallengeEvent.SendChallengeStartEvent(IXMERO.Tracking.PrefixUtil.GetDungeonId(packet.dg_code));
    }

    /// <summary>
    /// Handles two rejections: a month-mismatch error shows a client message instead of the server
    /// text, and an invalid infinity system list version blocks entry. Both destroy the snapshot
    /// before alerting. Only when both checks pass is the stage restored, without reborn.
    /// </summary>
    public void OnCheckInfinityDungeonKey(string postString, string responseString)
    {
        Packet_INFINITY_CHECK_DUNGEON_KEY packet = UtilFunc.JsonDeserialize<Packet_INFINITY_CHECK_DUNGEON_KEY>(postString);
        Result_INFINITY_CHECK_DUNGEON_KEY result = ParseRecievePacket<Result_INFINITY_CHECK_DUNGEON_KEY>(packet, responseString, null);
        if (result.ERROR != ErrorCodes.NONE)
        {
            GameSnapShotSystem.instance.DestroySnapShot();

            if (result.ERROR == ErrorCodes.ERROR_INFINITY_NOT_MATCH_MONTH)
                AlarmManager.instance.AlarmClientMessage(ClientMessage.DungeonInfinityResetCannotRestore);
            else
                AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // 업데이트 이후 던전에 진입하지 않았다면 입장할 수 없음.
        if (Global.IsInvalidValue(DungeonInfinityManager.instance.infinityDungeonSystemListVersion))
        {
            GameSnapShotSystem.instance.DestroySnapShot();

            AlarmManager.instance.AlarmClientMessage(ClientMessage.DungeonInfinityDontPlayByUpdate);
            return;
        }

        GameApp.instance.RestoreGameStage(false);
    }


    /// <summary>
    /// ProcessLogin is called on both branches, so login continues even when the tutorial list
    /// could not be read.
    /// </summary>
    private void OnGetClearTutorial(string postString, string responseString)
    {
        Packet_GET_CLEAR_TUTORIAL packet = UtilFunc.JsonDeserialize<Packet_GET_CLEAR_TUTORIAL>(postString);
        Result_GET_CLEAR_TUTORIAL result = ParseRecievePacket<Result_GET_CLEAR_TUTORIAL>(packet, responseString, null);

        if (result.ERROR != ErrorCodes.NONE)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            networkContentHelper.ProcessLogin();
        }
        else
        {
            foreach (var tutorial in result.clear_tutorials)
            {
                // Each cleared-tutorial entry is a numeric string, parsed and cast to
                // TutorialNumbering.
                TutorialNumbering numbering = (TutorialNumbering)(int.Parse(tutorial));
                TutorialManager.instance.SetTutorialClear(numbering);
            }

            networkContentHelper.ProcessLogin();
        }
    }

    /// <summary>
    /// On an error, the punch-button flag is set to false and the alarm offers a resend through
    /// ReSendCompletedTutorial. On success, the packet's resend entry is removed, the flag is set
    /// to true, and the result is handed to TutorialManager. Permanent achievements are then
    /// announced without a menu badge.
    /// </summary>
    private void OnClearTutorial(string postString, string responseString)
    {
        Packet_CLEAR_TUTORIAL packet = UtilFunc.JsonDeserialize<Packet_CLEAR_TUTORIAL>(postString);
        Result_CLEAR_TUTORIAL result = ParseRecievePacket<Result_CLEAR_TUTORIAL>(packet, responseString, null);

        if (result.ERROR != ErrorCodes.NONE)
        {
            TutorialManager.instance.SetStopPuchButtonOnServerError(false);
            AlarmManager.instance.AlarmServerMessage(result.CMD, result, ReSendCompletedTutorial);
            return;
        }

        // The resend entry for this CMD is cleared only on success, so a failed request stays
        // registered for resending.
        instance.RemovePacketResend(packet.CMD);

        TutorialManager.instance.SetStopPuchButtonOnServerError(true);
        TutorialManager.instance.ResultTutorial(packet, result);

        //---------permanent_achieve
        bool isExistMessage = false;
        if ((result.permanent_achieve_arr != null))
        {
            foreach (var permanent_achieve in result.permanent_achieve_arr)
            {
                if (permanent_achieve.permanent_achieve == true)
                {
                    SystemNotificationManager.instance.Enqueue(
                        AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(permanent_achieve.acv_permanent_code))
                        );
                    isExistMessage = true;
                }
            }
        }
        if (isExistMessage == true)
            SystemNotificationManager.instance.Notify();
    }

    /// <summary>
    /// Asks TutorialManager to resend only when the error box is closed with OK.
    /// </summary>
    private void ReSendCompletedTutorial(MessageBoxResult result)
    {
        if (result.resultType == MessageBoxResult.ResultType.RESULT_OK)
		{
			TutorialManager.instance.ReSendServerRequest();
		}
    }

    /// <summary>
    /// Stores the seconds left until the next daily update, then clears the daily state of the
    /// friend, dungeon and limit-count managers. Server daily counts are re-added, and follow-up
    /// requests for the on-time event table and laboratory info are sent.
    /// </summary>
    private void OnDailyDataUpdate(string postString, string responseString)
    {
        Packet_UPDATE_DAILY_DATA sendPacket = UtilFunc.JsonDeserialize<Packet_UPDATE_DAILY_DATA>(postString);
        Result_UPDATE_DAILY_DATA result = ParseRecievePacket<Result_UPDATE_DAILY_DATA>(sendPacket, responseString, null);
        if (result.ERROR != ErrorCodes.NONE)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }
        GameScheduler.instance.leftTimeToUpdateDailyData = result.left_seconds;
        // refreash 
        FriendManager.instance.ResetDaliyData();

        DungeonManager.instance.ResetDaliyData(LimitCountPeriodType.Daily);

        LimitCountManager.instance.ResetDaliyData(LimitCountPeriodType.Daily);

        // The limit counts were reset first, so after this loop they hold only what the server
        // sent for today.
        if (result.daily_counts != null)
        {
            foreach (var daily_reset in result.daily_counts)
            {
                LimitCountManager.instance.AddLimitCount(daily_reset);
            }
        }

        SendGetOnTimeEventTable();
        // 2016-2-24. 이벤트 갱신.
        EventGenerator.instance.UpdateDailyData();
        // 2016.05.18. 연구실 UI 갱신.
        SendGetLaboratoryInfoForRefresh();
    }

    /// <summary>
    /// Stores the remaining monthly-delivery count and the toast flag from rev_mail. The start date
    /// is replaced only when the string is non-empty and DateTime.TryParse succeeds; otherwise the
    /// previous date stays. The lobby is told to refresh only if it exists and is open.
    /// </summary>
    private void OnResponseMonthlyDelivery(string postString, string responseString)
    {
        Packet_REQ_MONTHLY_DELIVERY sendPacket = UtilFunc.JsonDeserialize<Packet_REQ_MONTHLY_DELIVERY>(postString);
        Result_REQ_MONTHLY_DELIVERY result = ParseRecievePacket<Result_REQ_MONTHLY_DELIVERY>(sendPacket, responseString, null);
        if (result.ERROR != ErrorCodes.NONE)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        LordUser lordUser = LordUserManager.instance.lordUser;
        lordUser.monthlyDeliveryRemainCount = result.remain_count;
        lordUser.monthlyDeliveryToastRequested = result.rev_mail;

        if (false == string.IsNullOrEmpty(result.monthly_start_date))
        {
            DateTime monthlyStartDate;
            if (DateTime.TryParse(result.monthly_start_date, out monthlyStartDate))
            {
                LordUserManager.instance.lordUser.monthlyDeliveryStartDate = monthlyStartDate;
            }
        }

        MainLobbyGUI lobbyGUI = GUIManager.instance.GetWindow(WindowType.MainLobby) as MainLobbyGUI;
        if ((lobbyGUI != null) && (true == lobbyGUI.isOpened))
        {
            lobbyGUI.OnRequestMonthlyDeliveryToastMessage();
            lobbyGUI.OnUpdateMonthlyDeliveryRemainCount();
        }
    }

    /// <summary>
    /// The attendance data is saved with the time index only when the server marks it updated and
    /// SetAttendanceData reports a change. The popup is then created through a GUI event, fetched
    /// by window type, and opened.
    /// </summary>
    private void OnResponseAttendanceList(string postString, string responseString)
    {
        Packet_GET_ATTENDANCE_LIST sendPacket = UtilFunc.JsonDeserialize<Packet_GET_ATTENDANCE_LIST>(postString);
        Result_GET_ATTENDANCE_LIST result = ParseRecievePacket<Result_GET_ATTENDANCE_LIST>(sendPacket, responseString, null);
        if (result.ERROR != ErrorCodes.NONE)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        if (result.is_update && AttendanceDataManager.instance.SetAttendanceData(result.attendance_list) == true)
        {
            AttendanceDataManager.SaveData(result.attendance_time_idx);
        }

        EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.AttendanceCheckPopupGUI);

        AttendanceCheckPopupGUI window = GUIManager.instance.GetWindow(WindowType.AttendanceCheckPopupGUI) as AttendanceCheckPopupGUI;

        // The window fetched with the 'as' cast is used directly, so it must exist after the
        // Create event.
        window.OpenWindow();
    }

    /// <summary>
    /// On an error, the post-attendance event is still raised after the alarm. On success with
    /// is_update, the popup data and the reward data are each saved separately with the same update
    /// index, only when their setter reports a change.
    /// </summary>
    private void OnResponseShortTermAttendanceList(string postString, string responseString)
    {
        Packet_GET_ATTENDANCE_SHORT_LIST sendPacket = UtilFunc.JsonDeserialize<Packet_GET_ATTENDANCE_SHORT_LIST>(postString);
        Result_GET_ATTENDANCE_SHORT_LIST result = ParseRecievePacket<Result_GET_ATTENDANCE_SHORT_LIST>(sendPacket, responseString, null);
        if (result.ERROR != ErrorCodes.NONE)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            // 로비에서 대기 중인 station을 bye 처리 해야 함.
            EventGenerator.instance.UpdatePostAttendanceEvent();
            return;
        }

        if (result.is_update)
        {
            if (ShortAttendPopupManager.instance.SetShortTermAttendanceData(result.system_attendance_short_popup))
            {
                ShortAttendPopupManager.SaveData(result.system_attendance_short_update_idx);
            }

            if (ShortAttendDataManager.instance.SetShortTermAttendanceData(result.system_attendance_short_reward))
            {
                ShortAttendDataManager.SaveData(result.system_attendance_short_update_idx);
            }
        }
        
        // The short-term popup is created and opened whether or not any data was updated.
        EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.ShorTermAttendancePopupGUI);

        ShortTermAttendaceCheckPopupGUI window = GUIManager.instance.GetWindow(WindowType.ShorTermAttendancePopupGUI) as ShortTermAttendaceCheckPopupGUI;

        window.OpenWindow();
    }
}
