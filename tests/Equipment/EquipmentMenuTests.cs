using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

/// <summary>The equipment screen, opened as the lobby opens it, with the inventory each test gives.</summary>
public class EquipmentMenuTests : NetworkTest
{
    /// <summary>Grade 1: a plain sword, two pieces of set 7 (mail and helm), a platinum ring; grade 2: an axe.</summary>
    void WriteEquipTable()
    {
        // The ids are hex literals whose digits are the equip_code text the tests pass, so 0x101
        // is the piece the tests call "101" and show as Sword.
        WriteTable("equiptable", new[]
        {
            new { _equipName = "Sword", _equipGrade = 1, _equipType = 0, _equipId = 0x101, _equipCategory = 1, _setgroupid = -1 },
            new { _equipName = "Mail", _equipGrade = 1, _equipType = 1, _equipId = 0x102, _equipCategory = 2, _setgroupid = 7 },
            new { _equipName = "Helm", _equipGrade = 1, _equipType = 1, _equipId = 0x104, _equipCategory = 4, _setgroupid = 7 },
            new { _equipName = "Ring", _equipGrade = 1, _equipType = 2, _equipId = 0x103, _equipCategory = 3, _setgroupid = -1 },
            new { _equipName = "Axe", _equipGrade = 2, _equipType = 0, _equipId = 0x201, _equipCategory = 1, _setgroupid = -1 },
        });
    }

    /// <summary>
    /// A hero of -1 leaves the piece in the bag, as the replies' "crs_idx": -1 does; hero 1 puts it
    /// on the lord's hero, so Equip(14, "101", 5, 5, hero: 1) shows as "Sword +5" in Hero1Slot1.
    /// </summary>
    static EquipmentInfo Equip(long idx, string code, int enchant = 0, int max = 0, long hero = -1, int belong = 0, params string[] options)
    {
        return new EquipmentInfo { equip_idx = idx, equip_code = code, enchant_cnt = enchant, max_enchant_cnt = max, crs_idx = hero, belong_count = belong, options = options.ToList() };
    }

    /// <summary>The lord's hero 1 (grade 2) and the pieces; the tutorials are behind him.</summary>
    EquipmentMenuGUI OpenMenu(params EquipmentInfo[] equips)
    {
        WriteEquipTable();
        StartNetwork();
        foreach (var tutorial in new[] { TutorialNumbering.Equipment, TutorialNumbering.EquipDivert, TutorialNumbering.EquipTranscend, TutorialNumbering.EquipExtract })
            TutorialManager.instance.SetTutorialClear(tutorial);
        // crs_idx 1 is the hero that hero: 1 pieces are worn by and that SET_EQUIPMENT is expected
        // to name.
        InventoryCreatureManager.instance.AddItem(new InventoryCreatureData(new CreatureInfo { crs_idx = 1, crs_code = "1232" }));
        foreach (var equip in equips)
            InventoryEquipmentManager.instance.AddItem(new InventoryEquipmentData(equip));

        GUIManager.instance.OpenWindow(WindowType.EquipmentMenu);
        var menu = (EquipmentMenuGUI)GUIManager.instance.GetWindow(WindowType.EquipmentMenu);
        menu.UpdateDisplay(EquipmentMenuTransferType.FromLobbyToEquipMenu);
        return menu;
    }

    /// <summary>
    /// Checking that the button is on the screen first makes a wrong name fail with the whole
    /// screen described, and the frame after each typed name lets the tap take effect before the
    /// next one.
    /// </summary>
    static void Tap(params string[] buttons)
    {
        foreach (var button in buttons)
        {
            Assert.True(Touchscreen.Buttons().Any(go => go.name == button), "no button " + button + "\n" + Touchscreen.Describe());
            Type(button);
            UnityEngine.Player.Frame();
        }
    }

    static IEnumerable<EquipmentDetailPopup> OpenPopups()
    {
        // FindObjectsOfType also finds popups that are present but closed, so only those marked
        // isOpened count; the set and platinum popups are found too, as the popup-kind checks
        // show.
        return Object.FindObjectsOfType<EquipmentDetailPopup>().Where(p => p.isOpened);
    }

    JObject Sent(string cmd)
    {
        // Waits up to RunUntil's ten seconds for the command, then returns the last packet with
        // it, so a command sent more than once gives its latest body.
        Assert.True(RunUntil(() => server.ReceivedPackets().Any(p => (string)p["CMD"] == cmd)), cmd + " was not sent");
        return server.ReceivedPackets().Last(p => (string)p["CMD"] == cmd);
    }

    [Fact]
    public void GradeTabsAndHeroSlotsListTheLordsPiecesAndAPickShowsItsKindOfPopup()
    {
        // Grade 1 holds a free sword, mail and ring; piece 13 is the grade 2 axe; piece 14 is a +5
        // sword worn by hero 1 and so is absent from the list.
        OpenMenu(Equip(10, "101"), Equip(11, "102"), Equip(12, "103"), Equip(13, "201"), Equip(14, "101", 5, 5, hero: 1));

        var screen = Touchscreen.Describe();
        Assert.Contains("button: Hero1Slot1 \"Sword +5\"", screen);
        Assert.Contains("button: Equip3 \"Ring +0\"", screen);
        Assert.DoesNotContain("Axe", screen);

        Tap("Grade2");
        screen = Touchscreen.Describe();
        Assert.Contains("button: Equip1 \"Axe +0\"", screen);
        // On the grade 2 tab the hero slot shows "-" even though hero 1 wears the grade 1 sword,
        // and the list holds only the axe.
        Assert.DoesNotContain("Equip2", screen);
        Assert.Contains("button: Hero1Slot1 \"-\"", screen);

        Tap("Grade1");
        // Equip1 to Equip3 are the plain sword, the set 7 mail and the ring, in that order, and
        // each opens its own popup type; Single also proves that the earlier popup closed.
        var kinds = new[] { typeof(EquipmentDetailPopup), typeof(EquipmentDetailWithSetPopup), typeof(EquipmentDetailWithPlatinumPopup) };
        for (int i = 0; i < kinds.Length; i++)
        {
            Tap("Equip" + (i + 1));
            Assert.Equal(kinds[i], OpenPopups().Single().GetType());
        }

        Tap("Hero1Slot1");
        // Tapping the worn piece's slot opens a left-side popup for piece 14, with its own
        // LeftGradeUp button.
        var left = OpenPopups().Single(p => p.isLeftPopop);
        Assert.Equal(14, left.invenEquipData.instanceId);
        Assert.Contains("button: LeftGradeUp", Touchscreen.Describe());
    }

    [Fact]
    public void EquippingAPieceSendsSetEquipmentAndTheReplyShowsItWorn()
    {
        Reply("SET_EQUIPMENT", "{ \"equips\": [ { \"equip_idx\": 10, \"crs_idx\": 1, \"equip_state\": \"E\" } ] }");
        OpenMenu(Equip(10, "101", 2, 3));

        Tap("Hero1Slot1", "Equip1", "EquipSet");

        var packet = Sent("SET_EQUIPMENT");
        Assert.Equal(1, (long)packet["crs_idx"]);
        Assert.Equal(10, (long)packet["equip_idx"]);
        // The screen changes only once the reply comes back through the server, so the test runs
        // frames until the +2 sword is in the hero's slot, by which time the list has lost it and
        // the popups are closed.
        Assert.True(RunUntil(() => Touchscreen.Describe().Contains("button: Hero1Slot1 \"Sword +2\"")));
        Assert.DoesNotContain("button: Equip1", Touchscreen.Describe());
        Assert.Empty(OpenPopups());
    }

    [Fact]
    public void ABoundSetPieceWhoseWearerMissesThePreconditionIsAskedAboutTwiceBeforeItIsSent()
    {
        // Message 900 takes the creature's name into {0}, and the set table's _preconValue2 0x5551
        // is the creaturedata row named Alfredo, so the first refusal reads "Only Alfredo wears it
        // well.".
        WriteData("Resources/StringTable/English.json", "{ \"900\": \"Only {0} wears it well.\", \"ClientMessage.ConfirmEquipSetWithBelong\": \"It binds. Go on?\" }");
        WriteTable("setitemtableEnglish", new[] { new { _setgroupid = 7, _setitemNum = 2, _setPreconditionid = (int)EffectConditionType.CasterCreature, _preconValue2 = 0x5551, _errerstringid = 900, _setSkillid01 = -1 } });
        WriteTable("creaturedata", new[] { new { _creatureId = 0x5551, _name = "Alfredo" } });
        // belong: 2 marks the mail as binding, which brings the second confirmation after the
        // precondition message.
        OpenMenu(Equip(11, "102", belong: 2));

        Tap("Hero1Slot2", "Equip1", "EquipSet");
        Assert.Contains("label: Only Alfredo wears it well.", Touchscreen.Describe());
        Tap("OK");
        Assert.Contains("label: It binds. Go on?", Touchscreen.Describe());
        // Neither message has sent anything yet; only the second OK lets SET_EQUIPMENT go.
        Assert.DoesNotContain(server.ReceivedPackets(), p => (string)p["CMD"] == "SET_EQUIPMENT");
        Tap("OK");

        Assert.Equal(11, (long)Sent("SET_EQUIPMENT")["equip_idx"]);
    }

    [Fact]
    public void EnchantSmeltAndOptionChangeAreRefusedWithTheRulesMessageOrOpenTheirWindowAndSend()
    {
        // A grade-up of an enchant-1 piece costs 100 gold; item 0x300 is marked as smelt material
        // and 0x400 as an option-change stone.
        WriteTable("equipsuccessprobability", new[] { new { _baseEquipEnchant = 1, _goldCost = 100f } });
        WriteTable("itemdata", new[] { new { _itemId = 0x300, _function = (int)ItemFunctionType.SmeltMaterial }, new { _itemId = 0x400, _function = (int)ItemFunctionType.OptionChangeStone } });
        const string sword = "{ \"equip_idx\": 10, \"equip_code\": \"101\", \"enchant_cnt\": 1, \"max_enchant_cnt\": 3, \"crs_idx\": -1, \"options\": [ \"5\", \"6\" ] }";
        // item_idx 768 and 1024 are 0x300 and 0x400, the item_idx that AddItem gives those items.
        Reply("SMELT_EQUIPMENT", "{ \"equipment\": " + sword + ", \"metal_info\": { \"item_idx\": 768, \"item_code\": \"300\", \"item_count\": 2 }, \"lord_info\": { \"gold\": 100 } }");
        Reply("EQUIPMENT_OPTION_CHANGE", "{ \"equipment\": " + sword + ", \"used_item\": { \"item_idx\": 1024, \"item_code\": \"400\", \"item_count\": 2 } }");
        OpenMenu(Equip(10, "101", 1, 3, options: new[] { "5", "6" }));
        // Each step gives the popup button, the message it is refused with, the action that
        // removes the lack, the button in the window that opens, and the command that button
        // sends.
        var steps = new (string button, ClientMessage refusal, System.Action allow, string window, string cmd)[]
        {
            ("GradeUp", ClientMessage.NotEnoughGold, () => LordUserManager.instance.lordUser.gold = 100, "GradeUp", "GRADEUP_EQUIPMENT"),
            ("Smelt", ClientMessage.NotEnoughSmeltMaterial, () => AddItem(0x300), "Smelt", "SMELT_EQUIPMENT"),
            ("Option", ClientMessage.NotEnoughOptionChangeStone, () => AddItem(0x400), "OptionChange", "EQUIPMENT_OPTION_CHANGE"),
        };

        foreach (var step in steps)
        {
            // Switching to grade 2 and back reopens grade 1's list, so each try picks the sword
            // anew.
            Tap("Grade2", "Grade1", "Equip1", step.button);
            Assert.Contains("label: " + step.refusal, Touchscreen.Describe());
            Tap("OK");
            // After OK the refused popup is still open with its button.
            Assert.Contains("button: " + step.button, Touchscreen.Describe());
            step.allow();

            Tap("Grade2", "Grade1", "Equip1", step.button);
            if (step.cmd == "EQUIPMENT_OPTION_CHANGE")
                Tap("Option2");
            Tap(step.window);
            Assert.Equal(10, (long)Sent(step.cmd)["base_idx"]);
            Tap("Back");
        }
        Assert.Equal(new[] { 1 }, Sent("EQUIPMENT_OPTION_CHANGE")["lock_list"].Select(e => (int)e));
    }

    static void AddItem(int itemId)
    {
        // item_idx is the id itself and item_code is its hex text, so 0x300 becomes item_code
        // "300" with three in stock.
        InventoryItemManager.instance.UpdateItem(new ItemInfo { item_idx = itemId, item_code = itemId.ToString("X"), item_count = 3 });
    }

    [Fact]
    public void DisassemblyTakesThePickedPiecesApartAndTheListLosesThem()
    {
        Reply("EQUIPMENT_DISASSEMBLE", "{ \"disassembles\": [ { \"equip_idx\": 10 } ] }");
        OpenMenu(Equip(10, "101"), Equip(12, "103"));

        Tap("DisAssembly", "Equip1", "DisAssemble", "DisAssembleOk");

        // Only the picked sword, piece 10, is in equip_list, and after ResultOk the ring moves up
        // to Equip1.
        Assert.Equal(new long[] { 10 }, Sent("EQUIPMENT_DISASSEMBLE")["equip_list"].Select(e => (long)e));
        Assert.True(RunUntil(() => Touchscreen.Buttons().Any(go => go.name == "ResultOk")));
        Tap("ResultOk");
        var screen = Touchscreen.Describe();
        Assert.DoesNotContain("Sword", screen);
        Assert.Contains("button: Equip1 \"Ring +0\"", screen);
    }

    [Fact]
    public void TranscendSpendsTheSamePieceAsMaterialAndTheListLosesIt()
    {
        Reply("TRANSCEND_EQUIPMENT", "{ \"material_type\": 0, \"equipment\": { \"equip_idx\": 11, \"equip_code\": \"102\", \"enchant_cnt\": 11, \"max_enchant_cnt\": 10, \"crs_idx\": -1 } }");
        // Piece 11 is at its 10 of 10 enchants. Piece 15 has the same code 102, so it can be the
        // material, while the sword with a different code is listed as Impossible.
        OpenMenu(Equip(11, "102", 10, 10), Equip(15, "102"), Equip(20, "101"));

        Tap("Equip1", "Transcend");
        Assert.True(GUIManager.instance.IsOpen(WindowType.EquipmentTranscend));
        var screen = Touchscreen.Describe();
        Assert.Contains("button: Equip1 \"Mail +0\"", screen);
        Assert.Contains("button: Equip2 \"Sword +0 [Impossible]\"", screen);

        // In the transcend window Equip1 is piece 15, which is why it is sent as stuff_idx.
        Tap("Equip1", "Transcend");
        var packet = Sent("TRANSCEND_EQUIPMENT");
        Assert.Equal(11, (long)packet["base_idx"]);
        Assert.Equal(15, (long)packet["stuff_idx"]);
        // Once the material leaves the list, the result label shows the piece at the reply's
        // enchant of 11.
        Assert.True(RunUntil(() => !Touchscreen.Describe().Contains("Mail +0")));
        Assert.Contains("label: Mail +11", Touchscreen.Describe());
    }

    [Fact]
    public void DivertTurnsASetPieceIntoAnotherOfItsSetAndTheListShowsTheNewPiece()
    {
        Reply("EQUIPMENT_DIVERT", "{ \"equip_divert\": { \"equip_idx\": 30, \"equip_code\": \"104\", \"crs_idx\": -1 }, " +
            "\"item_used\": { \"item_idx\": 1048577, \"item_code\": \"100001\", \"item_count\": 5 } }");
        OpenMenu(Equip(11, "102"));

        Tap("Equip1", "Divert");
        // The divert list offers the other piece of set 7, the Helm.
        Assert.Contains("button: Divert1 \"Helm\"", Touchscreen.Describe());
        Tap("Divert1", "Divert");

        var packet = Sent("EQUIPMENT_DIVERT");
        Assert.Equal(11, (long)packet["base_idx"]);
        Assert.Equal("104", (string)packet["divert_equip_code"]);
        // The reply's new piece 30 replaces the mail and is marked [New].
        Assert.True(RunUntil(() => Touchscreen.Describe().Contains("button: Equip1 \"Helm +0 [New]\"")));
        Assert.DoesNotContain("Mail", Touchscreen.Describe());
    }

    [Fact]
    public void TheLordsBarShowsHisGoldAndTheGoldLeftAfterAGradeUp()
    {
        WriteTable("equipsuccessprobability", new[] { new { _baseEquipEnchant = 1, _goldCost = 100f } });
        Reply("GRADEUP_EQUIPMENT", "{ \"is_success\": true, \"left_gold\": 400, \"left_cash_gold\": 0, \"equipment\": { \"equip_idx\": 10, \"equip_code\": \"101\", \"enchant_cnt\": 2, \"max_enchant_cnt\": 3, \"crs_idx\": -1 } }");
        LordUserManager.instance.lordUser.gold = 500;
        OpenMenu(Equip(10, "101", 1, 3));
        // With inactive labels included, the fourth label in the lord's bar is the gold.
        var gold = GUIManager.instance.GetWindow(WindowType.LordInfo).GetComponentsInChildren<UILabel>(true)[3];
        Assert.Equal("500", gold.text);

        // The first GradeUp is the popup's button and the second is the one in the grade-up
        // window; the bar then shows the reply's left_gold rather than a sum of its own.
        Tap("Equip1", "GradeUp", "GradeUp");
        Assert.True(RunUntil(() => gold.text == "400"));
    }
}
