/*
 * Drives each equipment growth request of NetworkManager (grade-up, smelt, option change,
 * disassembly, divert, transcend) against canned server replies, then checks the inventories, the
 * lord's gold and ItemTransfromResultContainer. Each test registers its reply first, builds the
 * same lobby state with StartWithPieces, sends one request and waits with RunUntil for the visible
 * change. Equipment and item codes are hex strings, so code "50" is looked up as 0x50 and
 * item_code "30" as 0x30, which is why assertions use hex numbers.
 */
using System.Collections.Generic;
using Xunit;

public class EquipmentNetworkTests : NetworkTest
{
    /// <summary>
    /// Builds one equipment JSON object for a reply, with max_enchant_cnt always 10; the default
    /// wearer of -1 matches the crs_idx the setup gives both pieces.
    /// </summary>
    static string Piece(long idx, string code, int enchant = 0, long wearer = -1)
    {
        return "{ \"equip_idx\": " + idx + ", \"crs_idx\": " + wearer + ", \"equip_code\": \"" + code + "\", \"enchant_cnt\": " + enchant + ", \"max_enchant_cnt\": 10 }";
    }

    /// <summary>
    /// Writes two grade-3 equipment rows, one creature and three items, then seeds the lobby with
    /// 1000 gold, hero 11, piece 20 (code 50, enchant 3 of 10), piece 21 (code 51, enchant 2) and
    /// ten each of items 0x30, 0x31 and 0x32; the tests measure their costs against these starting
    /// numbers.
    /// </summary>
    NetworkManager StartWithPieces()
    {
        WriteTable("equiptable", new[] { new { _equipId = 0x50, _equipCategory = 1, _equipGrade = 3 }, new { _equipId = 0x51, _equipCategory = 1, _equipGrade = 3 } });
        WriteTable("creaturedata", new[] { new { _creatureId = 0x1231, _name = "Alf" } });
        WriteTable("itemdata", new[] { new { _itemId = 0x30, _function = 0 }, new { _itemId = 0x31, _function = 0 }, new { _itemId = 0x32, _function = 0 } });
        var network = StartNetwork();
        GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
        LordUserManager.instance.lordUser.gold = 1000;
        InventoryCreatureManager.instance.AddItem(new InventoryCreatureData(new CreatureInfo { crs_idx = 11, crs_code = "1231", crs_level = 1 }));
        InventoryEquipmentManager.instance.AddItem(new InventoryEquipmentData(new EquipmentInfo { equip_idx = 20, crs_idx = -1, equip_code = "50", enchant_cnt = 3, max_enchant_cnt = 10 }));
        InventoryEquipmentManager.instance.AddItem(new InventoryEquipmentData(new EquipmentInfo { equip_idx = 21, crs_idx = -1, equip_code = "51", enchant_cnt = 2 }));
        // i runs from 0 to 2, so ToString("X") yields codes "30", "31" and "32" with item indexes
        // 1 to 3.
        for (int i = 0; i < 3; ++i)
            InventoryItemManager.instance.UpdateItem(new ItemInfo { item_idx = i + 1, item_code = (0x30 + i).ToString("X"), item_count = 10 });
        return network;
    }

    static InventoryEquipmentData Get(long idx) { return InventoryEquipmentManager.instance.GetItem(idx); }

    [Fact]
    public void AGradeUpRaisesTheEnchantAndSpendsTheGold()
    {
        // A left_gold of 600 against the 1000 seeded gold is what makes the asserted costGold 400.
        Reply("GRADEUP_EQUIPMENT", "{ \"is_success\": true, \"left_gold\": 600, \"left_cash_gold\": 0, \"equipment\": " + Piece(20, "50", 4) + " }");
        var network = StartWithPieces();

        network.SendGradeUpEquipment(20, false);

        Assert.True(RunUntil(() => Get(20).enchantCount == 4));
        Assert.Equal(600, LordUserManager.instance.lordUser.gold);
        var result = ItemTransfromResultContainer.instance.equipmentGradeUPResult;
        Assert.Equal(ResultType.Good, result.resultType);
        Assert.Equal(400, result.costGold);
        // postBaseEquipment keeps the piece as it was before the request, hence enchant 3 while
        // the inventory already shows 4.
        Assert.Equal(3, result.postBaseEquipment.enchantCount);
    }

    [Fact]
    public void ASmeltRaisesTheMaximumAndSpendsTheMetal()
    {
        // Gold going from 1000 to 800 gives costGold 200, and metal 0x30 going from 10 to 7 gives
        // meterialItemCount 3.
        Reply("SMELT_EQUIPMENT", "{ \"equipment\": { \"equip_idx\": 20, \"crs_idx\": -1, \"equip_code\": \"50\", \"enchant_cnt\": 3, \"max_enchant_cnt\": 11 }, " +
            "\"metal_info\": { \"item_idx\": 1, \"item_code\": \"30\", \"item_count\": 7 }, \"lord_info\": { \"gold\": 800 } }");
        var network = StartWithPieces();

        network.SendSmeltEquipment(20);

        Assert.True(RunUntil(() => Get(20).maxEnchantCount == 11));
        Assert.Equal(7, InventoryItemManager.instance.GetItemCount(0x30));
        Assert.Equal(800, LordUserManager.instance.lordUser.gold);
        var result = ItemTransfromResultContainer.instance.equipmentSmeltResult;
        Assert.Equal(3, result.meterialItemCount);
        Assert.Equal(200, result.costGold);
        // The post and current snapshots hold the maximum before (10) and after (11) the smelt.
        Assert.Equal(10, result.postBaseEquipment.maxEnchantCount);
        Assert.Equal(11, result.currentBaseEquipment.maxEnchantCount);
    }

    [Fact]
    public void AnOptionChangeSpendsTheStoneAndSendsTheLockedPlaces()
    {
        Reply("EQUIPMENT_OPTION_CHANGE", "{ \"equipment\": " + Piece(20, "50", 3) + ", \"used_item\": { \"item_idx\": 2, \"item_code\": \"31\", \"item_count\": 8 } }");
        var network = StartWithPieces();
        long changed = 0;
        // The handler records the piece id only for OptionChange events, so any other equipment
        // event leaves changed at 0.
        EventGenerator.instance.OnEquipInventory += (type, id, ok, wearer) => { if (type == EquipInventoryEventType.OptionChange) changed = id; };

        // Entries of -1 are open places and the others are locked, so places 1 and 3 must go out
        // as lock_list [1,3].
        network.SendOptionChangeEquipment(20, new[] { -1, 501, -1, 503 });

        Assert.True(RunUntil(() => changed == 20));
        Assert.Equal(8, InventoryItemManager.instance.GetItemCount(0x31));
        // Stone 0x31 drops from 10 to 8 in the reply, which matches a costStone of 2.
        Assert.Equal(2, ItemTransfromResultContainer.instance.equipmentOptionChangeResult.costStone);
        Assert.Equal("[1,3]", server.ReceivedPackets()[0]["lock_list"].ToString(Newtonsoft.Json.Formatting.None));
    }

    [Fact]
    public void ADisassemblyTakesThePieceAwayAndAddsWhatTheAlchemyMade()
    {
        // Piece 21 is listed as taken apart, while the alchemy part adds piece 30, sets item 0x30
        // to 15 and names piece 30 as the set index.
        Reply("EQUIPMENT_DISASSEMBLE", "{ \"disassembles\": [ { \"equip_idx\": 21 } ], \"alchemy\": { \"set_equipment_index\": 30, " +
            "\"item\": { \"item_idx\": 1, \"item_code\": \"30\", \"item_count\": 15 }, \"equipments\": [ " + Piece(30, "51") + " ] }, \"lord_info\": { \"gold\": 900 } }");
        var network = StartWithPieces();

        network.SendDisAssemblyEquipment(new List<long> { 21 });

        Assert.True(RunUntil(() => Get(21) == null));
        Assert.NotNull(Get(30));
        Assert.Equal(15, InventoryItemManager.instance.GetItemCount(0x30));
        Assert.Equal(900, LordUserManager.instance.lordUser.gold);
        Assert.Equal(30, ItemTransfromResultContainer.instance.equipmentDisAssemblyResult.setModEquipInstanceID);
        // The new-obtain list is rebuilt before it is checked, and piece 30 from the alchemy must
        // appear in it.
        InventoryEquipmentManager.instance.MakeNewOptainList();
        Assert.Contains(30L, InventoryEquipmentManager.instance.newOptainList);
    }

    [Fact]
    public void ADivertTurnsThePieceIntoAnotherAndSpendsTheItem()
    {
        // The reply hands back piece 31 with code 51, so the original piece 20 must vanish, and
        // item 0x32 drops from 10 to 9.
        Reply("EQUIPMENT_DIVERT", "{ \"equip_divert\": " + Piece(31, "51", 3) + ", \"item_used\": { \"item_idx\": 3, \"item_code\": \"32\", \"item_count\": 9 } }");
        var network = StartWithPieces();

        // The target code goes in as the number 0x51 and must be sent as the hex string "51", as
        // the last assertion checks.
        network.SendEquipmentDivert(20, 0x51, "32");

        Assert.True(RunUntil(() => Get(20) == null));
        Assert.Equal(0x51, Get(31).dataId);
        Assert.Equal(9, InventoryItemManager.instance.GetItemCount(0x32));
        Assert.Equal("51", server.ReceivedPackets()[0]["divert_equip_code"].ToString());
    }

    [Fact]
    public void ATranscendByAPieceRaisesTheEnchantAndUsesUpThePiece()
    {
        // The reply lifts piece 20 to enchant 11, one past the maximum of 10 that Piece writes,
        // with material_type 0.
        Reply("TRANSCEND_EQUIPMENT", "{ \"equipment\": " + Piece(20, "50", 11) + ", \"material_type\": 0 }");
        var network = StartWithPieces();

        network.SendTranscendEquipmentByEquipment(20, 21);

        Assert.True(RunUntil(() => Get(21) == null));
        Assert.True(Get(20).IsTranscend());
        var result = ItemTransfromResultContainer.instance.equipmentTranscendResult;
        // The result remembers the consumed piece 21: its code 0x51 and the enchant count of 2 it
        // had at setup.
        Assert.Equal(0x51, result.materialEquipment.equipId);
        Assert.Equal(2, result.materialEnchantCount);
    }

    [Fact]
    public void AGradeUpWithNoCoinEventLeftTellsTheCoinScreenInsteadOfAnAlarm()
    {
        WriteData("Resources/StringTable/English.json", "{ \"ErrorCodes.ERROR_ECOIN_NOT_FOUND_EVENT\": \"The coin event is over.\" }");
        // The reply carries only the coin-event error code, and this grade-up is sent with its
        // flag set to true.
        Reply("GRADEUP_EQUIPMENT", "{ \"ERROR\": " + (int)ErrorCodes.ERROR_ECOIN_NOT_FOUND_EVENT + " }");
        var network = StartWithPieces();
        bool told = false;
        EventGenerator.instance.OnUpdateEventCoinChangeState += state => told = state == CoinEventStateType.ServerError;

        network.SendGradeUpEquipment(20, true);

        Assert.True(RunUntil(() => told));
        // The string table entry is written so the check can prove that the message never reached
        // the screen, while the enchant stays at the seeded 3.
        Assert.DoesNotContain("The coin event is over.", Touchscreen.Describe());
        Assert.Equal(3, Get(20).enchantCount);
    }
}
