/*
 * Applies server responses for equipment, costume, soul gear, attack team, nickname and sub-story
 * requests to the client's local state. Each handler rebuilds its request packet from the posted
 * JSON and parses the response against it. On a non-success ERROR it passes the result to
 * AlarmManager and returns without touching any state. On success it updates the singleton
 * inventory, lord, creature and dictionary managers. It then raises EventGenerator events so
 * listeners refresh, often reading values before an update so it can compute deltas for the shared
 * result containers and tracking. The soul gear handlers delegate to public Process methods that
 * take an isSkipTurorial flag.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Collections.Generic;

public partial class NetworkManager : MonoBehaviour, NPA.INPListenerType, NPA.INPListener, NPA.INPRecvNotificationListener, NPA.INPBannerListener, NPA.INPOnCloseListener, NPA.INPPlateListener
{
    #region HandleResponse

    // Equipment.
    private void OnSmeltEquipment(string postString, string responseString)
    {
        // The request is rebuilt from postString so ParseRecievePacket can take it alongside the
        // response text, and so later steps can read the request's own fields.
        Packet_SMELT_EQUIPMENT submit = UtilFunc.JsonDeserialize<Packet_SMELT_EQUIPMENT>(postString);
        Result_SMELT_EQUIPMENT result = ParseRecievePacket<Result_SMELT_EQUIPMENT>(submit, responseString);
        // On failure only the server message is shown; no manager is updated and no event is
        // raised.
        if (ResultCode.SUCCESS != result.ERROR)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // item_code arrives as a hex string and ConvertHexU32 turns it into the integer data id.
        // The material stack is read here, before UpdateItem applies metal_info further down, so
        // preItem.count is still the count from before the smelt.
        int meterialItemDataID = DataFunc.ConvertHexU32(result.metal_info.item_code);
        InventoryItemData preItem = InventoryItemManager.instance.GetItem(meterialItemDataID);

        // The result object is a shared instance held by ItemTransfromResultContainer and is
        // overwritten here rather than created, so it holds only the latest smelt.
        EquipmentSmeltResult eqSmeltResult = ItemTransfromResultContainer.instance.equipmentSmeltResult;
        InventoryEquipmentData preEquipment = InventoryEquipmentManager.instance.GetItem(result.equipment.equip_idx);
        eqSmeltResult.resultType = ResultType.Good;
        eqSmeltResult.SetPostBaseEquipment(preEquipment);
        // The cost is the current gold minus the gold the server reports, so it must be taken
        // before UpdateServerData replaces lordUser.gold. Example: 12000 held and 9500 in
        // lord_info gives a cost of 2500.
        eqSmeltResult.costGold = LordUserManager.instance.lordUser.gold - result.lord_info.gold;
        eqSmeltResult.SetCurrentBaseEquipment(preEquipment);
        eqSmeltResult.meterialItemDataID = DataFunc.ConvertHexU32(result.metal_info.item_code);
        // Consumed material is the old stack count minus the new one; 10 held and an item_count of
        // 7 gives 3.
        eqSmeltResult.meterialItemCount = preItem.count - result.metal_info.item_count;

        LordFlag lordFlag = LordUserManager.instance.UpdateServerData(result.lord_info, false, true);
        EventGenerator.instance.UpdateLordInfo(lordFlag, LordFlagParameter.None);

        // Enchant counts are read before UpdateItem and read again afterwards from the same
        // preEquipment reference. The tracked deltas are nonzero only if UpdateItem changes the
        // fields on that instance. Example: 3/5 before and 4/5 after sends an enchant delta of 1
        // and a max delta of 0.
        int preEnchantCount = preEquipment.enchantCount;
        int preMaxEnchantCount = preEquipment.maxEnchantCount;

        InventoryEquipmentManager.instance.UpdateItem(result.equipment);

        int currentEnchantCount = preEquipment.enchantCount;
        int currentMaxEnchantCount = preEquipment.maxEnchantCount;
        new IXMERO.Tracking.EquipmentProgressionEvent(preEquipment.dataId.ToString(),
            currentMaxEnchantCount - preMaxEnchantCount,
            currentMaxEnchantCount,
            currentEnchantCount - preEnchantCount,
            currentEnchantCount).Send();

        // If the equipment is worn, its creature recalculates its dynamic data; crs_idx may match
        // no creature, and then this step is skipped.
        InventoryCreatureData preCreatureData = InventoryCreatureManager.instance.GetItem(result.equipment.crs_idx);
        if (null != preCreatureData)
        {
            preCreatureData.UpdateDynamicData();
        }

        // A null return is treated below as the material stack being gone, and it raises
        // RemoveItem instead of UpdateItem.
        InventoryItemData currentItemData = InventoryItemManager.instance.UpdateItem(result.metal_info, "equipment", "refine_item");

        // Each achievement flagged in the response is queued, and Notify is called once after the
        // loop, and only if at least one was queued.
        bool isAchieveSucess = false;
        if (result.permanent_achieve_arr != null)
        {
            foreach (PermanentAchieve achieve in result.permanent_achieve_arr)
            {
                if (achieve.permanent_achieve)
                {
                    SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(achieve.acv_permanent_code)));

                    isAchieveSucess = true;
                }
            }
        }

        if (isAchieveSucess)
            SystemNotificationManager.instance.Notify();

        GameStatistics.instance.SmeltEquipment(preEquipment);
        // Spending is recorded as a negative gold amount, the inverse of costGold.
        GameStatistics.instance.Gold("equipment", -eqSmeltResult.costGold, "refine_item");

        // Dictionary entries are added one by one and the dictionary is saved once after the loop,
        // only when the response carries equip_books.
        if (result.equip_books != null)
        {
            for (int i = 0; i < result.equip_books.Length; ++i)
            {
                EquipmentDictionaryManager.instance.AddEquipmentDataID(result.equip_books[i].equip_code, result.equip_books[i].book_idx);
            }
            EquipmentDictionaryManager.instance.SaveEquipmentDictionary();
        }

        if (currentItemData == null)
            EventGenerator.instance.UpdateItemInventory(ItemInventoryEventType.RemoveItem, meterialItemDataID);
        else
            EventGenerator.instance.UpdateItemInventory(ItemInventoryEventType.UpdateItem, meterialItemDataID, currentItemData);

        // The smelt event is raised last, after every manager holds the new values, with the
        // equipment's instance id and the creature wearing it.
        EventGenerator.instance.UpdateEquipInventory(EquipInventoryEventType.Smelt, preEquipment.instanceId
                                                    , true, preEquipment.creatureInstanceID);
    }

    private void OnSmeltMaterialCompose(string postString, string responseString)
    {
        Packet_METAL_PROCCESS submit = UtilFunc.JsonDeserialize<Packet_METAL_PROCCESS>(postString);
        Result_METAL_PROCCESS result = ParseRecievePacket<Result_METAL_PROCCESS>(submit, responseString);
        if (ResultCode.SUCCESS != result.ERROR)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // The request's is_decomposition flag picks the label used for both the item updates and
        // the gold statistics, and it also picks the event raised below.
        string contentType = submit.is_decomposition ? "disassemble_metal" : "assemble_metal";

        // Each returned metal stack replaces the local one; a null result from UpdateItem means
        // the stack was used up, and it is reported as removed.
        foreach (ItemInfo itemInfo in result.metal_info)
        {
            InventoryItemData itemData = InventoryItemManager.instance.UpdateItem(itemInfo, "equipment", contentType);

            int itemDataId = DataFunc.ConvertHexU32(itemInfo.item_code);

            if (itemData == null)
                EventGenerator.instance.UpdateItemInventory(ItemInventoryEventType.RemoveItem, itemDataId);
            else
                EventGenerator.instance.UpdateItemInventory(ItemInventoryEventType.UpdateItem, itemDataId, itemData);
        }

        if (submit.is_decomposition)
            EventGenerator.instance.UpdateEquipInventory(EquipInventoryEventType.SmeltMaterialDismantle);
        else
            EventGenerator.instance.UpdateEquipInventory(EquipInventoryEventType.SmeltMaterialMix);

        // Gold is read before and after UpdateServerData, so the recorded amount is signed: 5000
        // before and 4200 after records -800.
        int preGold = LordUserManager.instance.lordUser.gold;

        LordFlag lordFlag = LordUserManager.instance.UpdateServerData(result.lord_info, false, true);
        EventGenerator.instance.UpdateLordInfo(lordFlag, LordFlagParameter.None);

        int currentGold = LordUserManager.instance.lordUser.gold;
        GameStatistics.instance.Gold("equipment", currentGold - preGold, contentType);
    }

    private void OnDisAssemblyEquipment(string postString, string responseString)
    {
        Packet_EQUIPMENT_DISASSEMBLE submit = UtilFunc.JsonDeserialize<Packet_EQUIPMENT_DISASSEMBLE>(postString);
        Result_EQUIPMENT_DISASSEMBLE result = ParseRecievePacket<Result_EQUIPMENT_DISASSEMBLE>(submit, responseString);
        if (ResultCode.SUCCESS != result.ERROR)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // StartAlchemy is raised before any inventory change; DisAssembly is raised at the very
        // end.
        EventGenerator.instance.UpdateEquipInventory(EquipInventoryEventType.StartAlchemy);


        // The shared disassembly result is reused and marked Good before it is filled from the
        // response.
        EquipmentDisAssemblyResult eqDisAssemblyResult = ItemTransfromResultContainer.instance.equipmentDisAssemblyResult;
        eqDisAssemblyResult.resultType = ResultType.Good;

        // The reward list is stored on the result, then each disassembled equipment is removed by
        // equip_idx. The instances returned by RemoveItem are collected for statistics.
        if (result.disassembles != null)
        {
            eqDisAssemblyResult.SetDisAssemblyReward(result.disassembles);

            List<InventoryEquipmentData> disAssemblyEquipmentArray = new List<InventoryEquipmentData>();

            for (int i = 0; i < result.disassembles.Count; i++)
            {
                DisassembleReward disAssemblyReward = result.disassembles[i];

                InventoryEquipmentData tempEquipment = InventoryEquipmentManager.instance.RemoveItem(disAssemblyReward.equip_idx);

                disAssemblyEquipmentArray.Add(tempEquipment);
            }

            // Statistics are sent only when at least one equipment was removed.
            if (disAssemblyEquipmentArray.Count > 0)
                GameStatistics.instance.RemoveEquipment("equipment", disAssemblyEquipmentArray);
        }

        if (result.alchemy != null)
        {
            // The set-equipment index from the alchemy part is stored on the result for display.
            eqDisAssemblyResult.setModEquipInstanceID = result.alchemy.set_equipment_index;

            if (result.alchemy.item != null)
                InventoryItemManager.instance.UpdateItem(result.alchemy.item, "equipment", "extract");

            if (result.alchemy.set_equipments_count != null)
            {
                LordUser lordUser = LordUserManager.instance.lordUser;

                AlchemySetEquipmentsCount setEquipmentCount = result.alchemy.set_equipments_count;
                // The lord keeps a current and a maximum alchemy set count per grade, and both are
                // overwritten from the server values.
                lordUser.SetAlcemySetCount(setEquipmentCount.grade, setEquipmentCount.current_count);
                lordUser.SetMaxAlcemySetCount(setEquipmentCount.grade, setEquipmentCount.max_count);
            }

            if (result.alchemy.equipments != null)
            {
                foreach (EquipmentInfo equipmentInfo in result.alchemy.equipments)
                {
                    // Each alchemy reward is built from the server info, added to the inventory,
                    // marked as newly obtained and recorded on the result by its equip_idx.
                    InventoryEquipmentData instantData = new InventoryEquipmentData(equipmentInfo);

                    InventoryEquipmentManager.instance.AddItem(instantData);
                    InventoryEquipmentManager.instance.SaveNewEquipmentOptain(instantData.instanceId);

                    eqDisAssemblyResult.AddRewardEquipment(equipmentInfo.equip_idx);

                    if (instantData.isSetEquip() && (int)instantData.data.secretegrade >= 2)//3성 이상만 카운팅
                    {
                        EventGenerator.instance.UpdateEquipGoodsGet(EquipGoodsGetType.Alchemy, instantData.instanceId);
                    }

                    GameStatistics.instance.OptainEquipment("equipment", equipmentInfo, "extract");

                    // The star rating sent with the tracking event comes from the new equipment's
                    // equipGrade.
                    IXMERO.Tracking.ActivityEvent evt = new IXMERO.Tracking.ActivityEvent("craft_alchemy", IXMERO.Tracking.PrefixUtil.GetStarRating(instantData.data.equipGrade), "equipment");
                    evt.Send();
                }
            }
        }

        // The items dictionary is walked by key only to fetch each ItemInfo, which is applied as
        // an extract gain.
        if (result.items != null && result.items.Count > 0)
        {
            foreach (string key in result.items.Keys)
            {
                ItemInfo item=result.items[key];
                InventoryItemManager.instance.UpdateItem(item, "equipment", "extract");
            }
        }

        if (result.equip_books != null)
        {
            for (int i = 0; i < result.equip_books.Length; ++i)
            {
                EquipmentDictionaryManager.instance.AddEquipmentDataID(result.equip_books[i].equip_code, result.equip_books[i].book_idx);
            }
            EquipmentDictionaryManager.instance.SaveEquipmentDictionary();
        }

        // Unlike the smelt handlers, lord_info is optional here and lord data is updated only when
        // it is present.
        if (result.lord_info != null)
        {
            LordFlag lordFlag = LordUserManager.instance.UpdateServerData(result.lord_info, false, true);
            EventGenerator.instance.UpdateLordInfo(lordFlag, LordFlagParameter.None);
        }

        EventGenerator.instance.UpdateEquipInventory(EquipInventoryEventType.DisAssembly);
    }

    private void OnOptionChangeEquipment(string postString, string responseString)
    {
        Packet_EQUIPMENT_OPTION_CHANGE submit = UtilFunc.JsonDeserialize<Packet_EQUIPMENT_OPTION_CHANGE>(postString);
        Result_EQUIPMENT_OPTION_CHANGE result = ParseRecievePacket<Result_EQUIPMENT_OPTION_CHANGE>(submit, responseString);
        if (result.ERROR != ResultCode.SUCCESS)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        EquipmentOptionChangeResult optChangeResult = ItemTransfromResultContainer.instance.equipmentOptionChangeResult;

        // The equipment is read before UpdateItem at the end of the method, so the result stores
        // the state from before the option change.
        InventoryEquipmentData preEquip = InventoryEquipmentManager.instance.GetItem(result.equipment.equip_idx);
        optChangeResult.resultType = ResultType.Good;
        optChangeResult.SetPostBaseEquipment(preEquip);

        int costItemDataID = DataFunc.ConvertHexU32(result.used_item.item_code);
        InventoryItemData costItemData = InventoryItemManager.instance.GetItem(costItemDataID);
        // Three counts are taken before the used stone stack is updated. One is the stack's count
        // looked up by data id, one is GetItemCount by item_idx, and one is the item_count from
        // the response.
        int itemCount_1 = costItemData.count;

        int itemCount_2=InventoryItemManager.instance.GetItemCount(result.used_item.item_idx);
        int itemCount_3 = result.used_item.item_count;

        costItemData = InventoryItemManager.instance.UpdateItem(result.used_item);
        // Stones spent are the count before minus the count after; if UpdateItem returns null, the
        // whole previous count counts as spent. Example: 8 before and 5 after gives 3, and 8
        // before with the stack gone gives 8.
        optChangeResult.costStone = itemCount_1 - (costItemData != null ? costItemData.count : 0);

        bool isAchieveSucess = false;
        if (result.permanent_achieve_arr != null)
        {
            foreach (PermanentAchieve achieve in result.permanent_achieve_arr)
            {
                if (achieve.permanent_achieve)
                {
                    SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(achieve.acv_permanent_code)));

                    isAchieveSucess = true;
                }
            }
        }

        if (isAchieveSucess)
            SystemNotificationManager.instance.Notify();

        // The equipment is updated only after the achievement notifications; the creature wearing
        // it then recalculates, and the event carries both ids.
        InventoryEquipmentManager.instance.UpdateItem(result.equipment);

        InventoryCreatureData preCreatureData = InventoryCreatureManager.instance.GetItem(result.equipment.crs_idx);
        if (null != preCreatureData)
            preCreatureData.UpdateDynamicData();

        EventGenerator.instance.UpdateEquipInventory(EquipInventoryEventType.OptionChange, result.equipment.equip_idx, true, result.equipment.crs_idx);


        // The tracked item id is built from the grade number, so grade 3 gives "mod_potion_03".
        string itemDataId = string.Format("mod_potion_0{0}",(int)preEquip.data.equipGrade);
        // The beginning balance is GetItemCount minus the response item_count: 8 and 3 sends 5 as
        // the balance and 3 as the count.
        new IXMERO.Tracking.EconomySinkEvent(itemDataId,
            itemCount_2 - itemCount_3, // beginning balance
            itemCount_3, // count
            "apply_potion", // context
            "equipment", // context type
            itemDataId).Send(); // sink item id
    }

    private void OnEquipmentDivert(string postString, string responseString)
    {
        Packet_EQUIPMENT_DIVERT submit = UtilFunc.JsonDeserialize<Packet_EQUIPMENT_DIVERT>(postString);
        Result_EQUIPMENT_DIVERT result = ParseRecievePacket<Result_EQUIPMENT_DIVERT>(submit, responseString);
        if (result.ERROR != ResultCode.SUCCESS)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // The base equipment named in the request is removed, and the diverted equipment is added
        // as a new instance with its own id, which the final event carries.
        InventoryEquipmentManager.instance.RemoveItem(submit.base_idx);

        InventoryEquipmentData divertEquipment = new InventoryEquipmentData(result.equip_divert);

        InventoryEquipmentManager.instance.AddItem(divertEquipment);
        InventoryEquipmentManager.instance.SaveNewEquipmentOptain(divertEquipment.instanceId);

        // The used item is applied, and then an item event is raised by its data id so item views
        // refresh.
        InventoryItemManager.instance.UpdateItem(result.item_used, "equipment");

        if (result.equip_books != null)
        {
            for (int i = 0; i < result.equip_books.Length; ++i)
            {
                EquipmentDictionaryManager.instance.AddEquipmentDataID(result.equip_books[i].equip_code, result.equip_books[i].book_idx);
            }

            EquipmentDictionaryManager.instance.SaveEquipmentDictionary();
        }

        int changeItemID = DataFunc.ConvertHexU32(result.item_used.item_code);
        EventGenerator.instance.UpdateItem(changeItemID);

        EventGenerator.instance.UpdateEquipInventory(EquipInventoryEventType.Divert, divertEquipment.instanceId);
    }

    private void OnSetEquipment(string postString, string responseString)
    {
        Packet_SET_EQUIPMENT submit = UtilFunc.JsonDeserialize<Packet_SET_EQUIPMENT>(postString);
        Result_SET_EQUIPMENT result = ParseRecievePacket<Result_SET_EQUIPMENT>(submit, responseString);
        if (result.ERROR != ResultCode.SUCCESS)
        {
            // On failure the tutorial manager is reset before the alarm, so a tutorial step
            // waiting on this request is cleared.
            TutorialManager.instance.InitTutorialManager();
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // Both ids stay -1 unless set below. The equipment id takes the last entry whose state is
        // E. The creature id takes the creature of the last entry processed.
        long equipmentInstanceID = -1;
        long creatureInstanceID = -1;

        List<InventoryEquipmentData> delList = new List<InventoryEquipmentData>();
        List<InventoryCreatureData> updateModelList = new List<InventoryCreatureData>();
        foreach (EquipEquipmentInfo equipmentInfo in result.equips)
        {
            InventoryEquipmentData item = InventoryEquipmentManager.instance.GetItem(equipmentInfo.equip_idx);
            if (item == null)
            {
                Debug.LogError("Not found equip in OnSetEquipment : " + equipmentInfo.equip_idx);
                // Defense code.
                continue;
            }
            InventoryCreatureData creatureData;

            // The creature is looked up by the response's crs_idx first, then by the creature the
            // item is recorded on locally.
            creatureData = InventoryCreatureManager.instance.GetItem(equipmentInfo.crs_idx);
            if (creatureData == null)
            {
                creatureData = InventoryCreatureManager.instance.GetItem(item.creatureInstanceID);
            }

            creatureInstanceID = creatureData.instanceId;

            string equipState = equipmentInfo.equip_state.ToUpper();
            if (equipState.Equals("E"))
            {
                creatureData.SetEquipment(item.instanceId, false);

                equipmentInstanceID = item.instanceId;
            }
            else if (equipState.Equals("I"))
            {
                // Belonging equipment takes the server's belong_count as its unSetCount when it is
                // taken off.
                if (item.isBelong())
                    item.unSetCount = equipmentInfo.belong_count;

                creatureData.UnSetEquipment(item.instanceId);
            }
            else if (equipState.Equals("D"))
            {
                // Deleted equipment is kept in delList for statistics after it is unequipped and
                // removed from the inventory.
                delList.Add(item);

                creatureData.UnSetEquipment(item.instanceId);

                InventoryEquipmentManager.instance.RemoveItem(item.instanceId);
            }

            // The creature is added only if its instanceId is not in the list yet, so a creature
            // touched by several entries rebuilds its model once.
            if (updateModelList.Find(
                    (InventoryCreatureData o) => { return o.instanceId == creatureData.instanceId; }
                    ) == null)
            {
                updateModelList.Add(creatureData);
            }
        }

        // 모델 수정도 한번에.
        for (int i = 0; i < updateModelList.Count; i++)
        {
            // Models are rebuilt only after every entry is applied, so each creature's model
            // reflects all of its changes.
            updateModelList[i].UpdateModel();
        }

        // The tracking helper is created before the lord update and its state change is sent after
        // it.
        IXMERO.Tracking.SkullsHelper evt = new IXMERO.Tracking.SkullsHelper("equipment", "unequip_set_item", null);

        LordFlag lordFlag = LordUserManager.instance.UpdateServerData(result.lord_info, false, true);
        EventGenerator.instance.UpdateLordInfo(lordFlag, LordFlagParameter.None);

        evt.SendStateChange();

        // Only equipment in state D is reported as removed; the list may be empty.
        GameStatistics.instance.RemoveEquipment("equipment", delList);

        EventGenerator.instance.UpdateEquipInventory(EquipInventoryEventType.SetEquipment, equipmentInstanceID,
                                                        true, creatureInstanceID);

    }

    private void OnTranscendEquipmentByEquipment(string postString, string responseString)
    {
        Packet_TRANSCEND_EQUIPMENT submit = UtilFunc.JsonDeserialize<Packet_TRANSCEND_EQUIPMENT>(postString);
        Result_TRANSCEND_EQUIPMENT result = ParseRecievePacket<Result_TRANSCEND_EQUIPMENT>(submit, responseString);
        if (result.ERROR != ResultCode.SUCCESS)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }


        EquipmentTranscendResult equipTranscendResult = ItemTransfromResultContainer.instance.equipmentTranscendResult;

        // The equipment is updated first and then read back, so the result shows its transcended
        // state.
        InventoryEquipmentManager.instance.UpdateItem(result.equipment);
        InventoryEquipmentData target = InventoryEquipmentManager.instance.GetItem(result.equipment.equip_idx);
        equipTranscendResult.SetBaseEquipment(target);

        // material_type 0 means another equipment was consumed. Its data and enchant count are
        // copied into the result before RemoveItem drops it, because it cannot be read afterwards.
        // For any other value, only 1 is handled.
        if (result.material_type == 0)
        {
            InventoryEquipmentData material = InventoryEquipmentManager.instance.GetItem(submit.stuff_idx);
            equipTranscendResult.SetMaterial(material.data, material.enchantCount);

            InventoryEquipmentManager.instance.RemoveItem(submit.stuff_idx);
        }
        else if (result.material_type == 1)
        {
            // material_type 1 means an item was consumed; the stack is updated, item listeners are
            // told, and the result stores the item's data id.
            InventoryItemManager.instance.UpdateItem(result.item_used);

            int itemId = DataFunc.ConvertHexU32(result.item_used.item_code);
            EventGenerator.instance.UpdateItem(itemId);

            equipTranscendResult.SetMaterial(itemId);
        }

        // The goods event fires before the achievement notifications, and CompleteTranscend is
        // raised last.
        EventGenerator.instance.UpdateEquipGoodsGet(EquipGoodsGetType.Transcend, result.equipment.equip_idx);

        bool isAchieveSucess = false;
        if (result.permanent_achieve_arr != null)
        {
            foreach (PermanentAchieve achieve in result.permanent_achieve_arr)
            {
                if (achieve.permanent_achieve)
                {
                    SystemNotificationManager.instance.Enqueue(AchievementManager.instance.SetAchievementToSubjected(DataFunc.ConvertHexU32(achieve.acv_permanent_code)));

                    isAchieveSucess = true;
                }
            }
        }

        if (isAchieveSucess)
            SystemNotificationManager.instance.Notify();

        EventGenerator.instance.UpdateEquipInventory(EquipInventoryEventType.CompleteTranscend, result.equipment.equip_idx);
    }

    // Costume.
    private void OnSetCostume(string postString, string responseString)
    {
        Packet_SET_COSTUME submit = UtilFunc.JsonDeserialize<Packet_SET_COSTUME>(postString);
        Result_SET_COSTUME result = ParseRecievePacket<Result_SET_COSTUME>(submit, responseString);
        if (result.ERROR != ResultCode.SUCCESS)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // The unset costume is applied before the set costume. A creatureInstanceID of 0 is
        // treated as the lord wearing the costume.
        InventoryCostumeData unsetCostume = null;
        InventoryCreatureData unSetCreature = null;

        bool isLord = false;
        if (result.unset_costume != null && Global.IsValidValue(result.unset_costume.costume_idx))
        {
            // The wearer is read from the costume as stored locally, before UpdateItem applies the
            // response, so the creature that wore it can still be found.
            unsetCostume = InventoryCostumeManager.instance.GetItem(result.unset_costume.costume_idx);

            if (unsetCostume.creatureInstanceID == 0)
            {
                // The lord's costume is cleared first, and isLord records that the lord model must
                // be rebuilt.
                LordUserManager.instance.lordData.SetCostume(null);
                unsetCostume = InventoryCostumeManager.instance.UpdateItem(result.unset_costume);
                isLord = true;
            }
            else
            {
                unSetCreature = InventoryCreatureManager.instance.GetItem(unsetCostume.creatureInstanceID);
                unsetCostume = InventoryCostumeManager.instance.UpdateItem(result.unset_costume);
            }
        }

        if (result.set_costume != null && Global.IsValidValue(result.set_costume.costume_idx))
        {
            // The set costume is applied, and its owner decides the path: 0 sets it on the lord
            // and rebuilds the lord model; otherwise the creature gets it and its GUI model is
            // removed and created again.
            InventoryCostumeData costume = InventoryCostumeManager.instance.UpdateItem(result.set_costume);
            if (costume.creatureInstanceID == 0)
            {
                LordUserManager.instance.lordData.SetCostume(costume.data);

                isLord = true;
                LordUserManager.instance.CreateLordModel(true);
                EventGenerator.instance.CostumeEvent(CostumeEvent.PutCostumeOnServer, costume.dataId, costume.instanceId);
            }
            else
            {
                InventoryCreatureData creatureData = InventoryCreatureManager.instance.GetItem(costume.creatureInstanceID);
                creatureData.SetCostome(costume);
                GUIManager.instance.RemoveMemberModel(creatureData.instanceId);
                GUIManager.instance.CreateCreatureModel(creatureData);
                EventGenerator.instance.CostumeEvent(CostumeEvent.PutCostumeOnServer, costume.dataId, costume.instanceId, creatureData.instanceId);
            }
        }
        else
        {
            // This branch runs only when no valid set_costume came back, so the off event fires
            // only for a pure removal. A swap raises just the on event.
            if (isLord)
            {
                LordUserManager.instance.CreateLordModel(true);
                EventGenerator.instance.CostumeEvent(CostumeEvent.PutCostumeOffServer, unsetCostume.dataId, unsetCostume.instanceId);
            }
            else
            {
                unSetCreature.SetCostome(null);
                GUIManager.instance.RemoveMemberModel(unSetCreature.instanceId);
                GUIManager.instance.CreateCreatureModel(unSetCreature);
                EventGenerator.instance.CostumeEvent(CostumeEvent.PutCostumeOffServer, unsetCostume.dataId, unsetCostume.instanceId, unSetCreature.instanceId);
            }
        }
    }

    //SoulGear
    private void OnSoulGearMake(string postString, string responseString)
    {
        Packet_SOULGEAR_MAKE submit = UtilFunc.JsonDeserialize<Packet_SOULGEAR_MAKE>(postString);
        Result_SOULGEAR_MAKE result = ParseRecievePacket<Result_SOULGEAR_MAKE>(submit, responseString);
        if (ResultCode.SUCCESS != result.ERROR)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // The response's soul gear and item list go to the shared routine that other callers can
        // also use.
        ProcessSoulGearMake(result.soulgear, result.item_list);
    }

    public void ProcessSoulGearMake(SoulGearInfo soulGear, List<ItemInfo> item_list, bool isSkipTurorial = false)
    {
        // Each item is applied and announced by data id before the new soul gear is added.
        for (int i = 0; i < item_list.Count; i++)
        {
            InventoryItemManager.instance.UpdateItem(item_list[i]);

            int itemDataId = DataFunc.ConvertHexU32(item_list[i].item_code);
            EventGenerator.instance.UpdateItem(itemDataId);
        }

        InventorySoulGearData soulGearData = new InventorySoulGearData(soulGear);
        InventorySoulGearManager.instance.AddItem(soulGearData);

        // GetItemAsSameCreature matches by the soul gear's creatureId. If the player owns such a
        // creature, the soul gear is added to its retained list and its dynamic data is
        // recalculated.
        InventoryCreatureData creatureData = InventoryCreatureManager.instance.GetItemAsSameCreature(soulGearData.data.creatureId);
        if (creatureData != null)
        {
            creatureData.AddRetentionSoulGear(soulGearData);
            creatureData.UpdateDynamicData();
        }

        // isSkipTurorial suppresses only the summon event; the chat message below is sent either
        // way.
        if (!isSkipTurorial)
        {
            EventGenerator.instance.SoulGearEvent(SoulGearEvent.SummonSoulGear, soulGearData.dataId, soulGearData.instanceId);
        }

        instance.ChattingSendSoulGear(SoulGearGoodsGetType.SummonSoulGear, soulGearData);
    }

    private void OnSetSoulGear(string postString, string responseString)
    {
        Packet_SOULGEAR_SET submit = UtilFunc.JsonDeserialize<Packet_SOULGEAR_SET>(postString);
        Result_SET_SOULGEAR result = ParseRecievePacket<Result_SET_SOULGEAR>(submit, responseString);
        if (ResultCode.SUCCESS != result.ERROR)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        ProcessSetSoulGear(submit.crs_idx, result.soulgears);
    }

    public void ProcessSetSoulGear(long creatureInstanceID, List<SoulGearInfo> soulgears, bool isSkipTurorial = false)
    {
        InventoryCreatureData creatureData = null;
        // The creature comes from the given id when it is valid.
        if (Global.IsValidValue(creatureInstanceID))
        {
            creatureData = InventoryCreatureManager.instance.GetItem(creatureInstanceID);
        }

        // Otherwise the soul gears are scanned as stored locally before this update, and the last
        // one tied to a creature decides which creature is used.
        if (creatureData == null)
        {
            for (int i = 0; i < soulgears.Count; i++)
            {
                InventorySoulGearData soulgear = InventorySoulGearManager.instance.GetItem(soulgears[i].sg_idx);
                if (Global.IsValidValue(soulgear.creatureInstanceID))
                {
                    creatureData = InventoryCreatureManager.instance.GetItem(soulgear.creatureInstanceID);
                }
            }
        }

        InventorySoulGearData setSoulGearData = null;
        InventorySoulGearData unsetSoulGearData = null;
        // Each soul gear is updated from the server; one with a valid owner afterwards counts as
        // set, and one without counts as unset. If there are several of a kind, the last one is
        // kept.
        for (int i = 0; i < soulgears.Count; i++)
        {
            InventorySoulGearData soulgear = InventorySoulGearManager.instance.UpdateItem(soulgears[i]);
            if (Global.IsValidValue(soulgear.creatureInstanceID))
            {
                setSoulGearData = soulgear;
            }
            else
            {
                unsetSoulGearData = soulgear;
            }
        }

        // A set takes precedence: the unset branch runs only when no soul gear came back with an
        // owner. Both branches rebuild the creature's GUI model.
        if (setSoulGearData != null)
        {
            creatureData.SetSoulGear(setSoulGearData, false);

            GUIManager.instance.RemoveMemberModel(creatureData.instanceId);
            GUIManager.instance.CreateCreatureModel(creatureData);

            if (!isSkipTurorial)
            {
                EventGenerator.instance.SoulGearEvent(SoulGearEvent.PutSoulGearOnServer, setSoulGearData.dataId, setSoulGearData.instanceId);
            }
        }
        else if (unsetSoulGearData != null)
        {
            creatureData.UnsetSoulGear(unsetSoulGearData.instanceId, false);

            GUIManager.instance.RemoveMemberModel(creatureData.instanceId);
            GUIManager.instance.CreateCreatureModel(creatureData);

            if (!isSkipTurorial)
            {
                EventGenerator.instance.SoulGearEvent(SoulGearEvent.PutSoulGearOffServer, unsetSoulGearData.dataId, unsetSoulGearData.instanceId);
            }
        }
    }

    private void OnSoulGearEnchant(string postString, string responseString)
    {
        Packet_SOULGEAR_ENCHANT submit = UtilFunc.JsonDeserialize<Packet_SOULGEAR_ENCHANT>(postString);
        Result_SOULGEAR_ENCHANT result = ParseRecievePacket<Result_SOULGEAR_ENCHANT>(submit, responseString);
        if (ResultCode.SUCCESS != result.ERROR)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        ProcessEnchantSoulGear(result.lord_info, result.item_list, result.is_win, result.soulgear);
    }

    public void ProcessEnchantSoulGear(LordInfo lordInfo, List<ItemInfo> itemList, bool isWin, SoulGearInfo soulGear, bool isSkipTurorial = false)
    {
        // Consumed items are applied and announced first, then lord data, before the outcome is
        // handled.
        for (int i = 0; i < itemList.Count; i++)
        {
            InventoryItemManager.instance.UpdateItem(itemList[i]);

            int itemDataId = DataFunc.ConvertHexU32(itemList[i].item_code);
            EventGenerator.instance.UpdateItem(itemDataId);
        }
        LordFlag lordFlag = LordUserManager.instance.UpdateServerData(lordInfo, false, true);
        EventGenerator.instance.UpdateLordInfo(lordFlag, LordFlagParameter.None);

        // isSkipTurorial is checked before isWin, so a skipped tutorial always applies the soul
        // gear and raises SkipTutorial, whatever isWin holds.
        if (isSkipTurorial)
        {
            InventorySoulGearData soulGearInstance = InventorySoulGearManager.instance.UpdateItem(soulGear);
            EventGenerator.instance.SoulGearEvent(SoulGearEvent.SkipTutorial, soulGearInstance.dataId, soulGearInstance.instanceId);
        }
        else if (isWin)
        {
            // On success the upgraded soul gear is applied, success is announced and a chat
            // message is sent.
            InventorySoulGearData soulGearInstance = InventorySoulGearManager.instance.UpdateItem(soulGear);
            EventGenerator.instance.SoulGearEvent(SoulGearEvent.SuccessGradeUp, soulGearInstance.dataId, soulGearInstance.instanceId);
            instance.ChattingSendSoulGear(SoulGearGoodsGetType.GradeUpSoulGear, soulGearInstance);
        }
        else
        {
            // On failure the soul gear info is not applied, and the event carries no ids.
            EventGenerator.instance.SoulGearEvent(SoulGearEvent.FailGradeUp);
        }
    }

    /// <summary>
    /// Only failure has an effect here: the server message is shown, and success changes no state.
    /// </summary>
    private void OnCheckNickName(string postString, string responseString)
    {
        Packet_CHECK_NICK_NAME submit = UtilFunc.JsonDeserialize<Packet_CHECK_NICK_NAME>(postString);
        Result_CHECK_NICK_NAME result = ParseRecievePacket<Result_CHECK_NICK_NAME>(submit, responseString);
        if (result.ERROR != ResultCode.SUCCESS)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }
    }

    // ATTACT_TEAM
    private void OnSaveAttackTeam(string postString, string responseString)
    {
        // The wait time is set before the response is checked, so it applies on failure as well as
        // on success.
        PacketLockManager.instance.waitingServerTime = 3.0f;
        Packet_SET_ATTACK_TEAM submit = UtilFunc.JsonDeserialize<Packet_SET_ATTACK_TEAM>(postString);
        ResultPacket result = ParseRecievePacket<ResultPacket>(submit, responseString);
        if (result.ERROR != ResultCode.SUCCESS)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // The active slot from the request, not from the response, becomes the played team index.
        AttackTeamManager.instance.playedTeamIndex = (int)submit.active_slot;
        // attack_teams is a flat array of 5 teams with 5 slots each, read at j * 5 + i. Team 2,
        // slot 3 reads index 13, so the array needs at least 25 entries.
        for (int j = 0; j < 5; j++)
        {
            for (int i = 0; i < 5; i++)
            {
                long crs_idx = submit.attack_teams[j * 5 + i];
                AttackTeamManager.instance.SetMember(j, i, crs_idx);
            }
        }

        // Outside the attack team tutorial the update is raised at once; during it, the coroutine
        // raises the update after the tutorial steps.
        if (!TutorialManager.instance.IsEnableSetAttackTeam())
        {
            EventGenerator.instance.UpdateAttackTeam();
        }
        else
        {
            // 튜토리얼 홀드.
            StartCoroutine(SetAttackTeamTutorial());
        }
    }

    IEnumerator SetAttackTeamTutorial()
    {
        // Each tutorial step is requested only if it is not cleared and the given creature is in a
        // team.
        if (!TutorialManager.instance.IsGetTutorialClear(TutorialNumbering.SetPartyAlfredo)
            && AttackTeamManager.instance.IsEquipCreature(1114705))
        {
            TutorialManager.instance.SetAttackTeamMember(TutorialNumbering.SetPartyAlfredo);
        }

        // The loop checks once per frame until the tutorial manager stops waiting on a server
        // request, so the two steps never overlap.
        while (TutorialManager.instance.IsWaitServerRequest)
            yield return null;

        if (!TutorialManager.instance.IsGetTutorialClear(TutorialNumbering.SetPartySraca)
            && AttackTeamManager.instance.IsEquipCreature(1179681))
        {
            TutorialManager.instance.SetAttackTeamMember(TutorialNumbering.SetPartySraca);
        }

        while (TutorialManager.instance.IsWaitServerRequest)
            yield return null;

        // The tutorial manager is reset and the attack team update raised only after both steps
        // have finished.
        TutorialManager.instance.InitTutorialManager();
        EventGenerator.instance.UpdateAttackTeam();
    }

    private void OnTakeCreature(string postString, string responseString)
    {
    }

    private void OnReadSubStory(string postString, string responseString)
    {
        Packet_READ_SUB_STORY submit = UtilFunc.JsonDeserialize<Packet_READ_SUB_STORY>(postString);
        Result_READ_SUB_STORY result = ParseRecievePacket<Result_READ_SUB_STORY>(submit, responseString);
        if (result.ERROR != ResultCode.SUCCESS)
        {
            AlarmManager.instance.AlarmServerMessage(result.CMD, result);
            return;
        }

        // The story code comes from the request; it is marked as read and the sub scenario Read
        // event carries it.
        int subStoryCode = submit.ss_code;
        SubScenarioClearManager.instance.ReadStoryResponse(subStoryCode);
        EventGenerator.instance.UpdateSubScenarioEvent(SubScenarioEvent.Read, subStoryCode);
    }
    #endregion
}
