/*
 * Drives a creature rebirth through a fake server reply and checks the result popup and the
 * rebirth detail popup against small tables written at the start of each test. The first test
 * sends the rebirth request, waits for the inventory creature's grade to change, then loads the
 * result popup and reads its labels, skill icons and buttons. The second builds the detail popup
 * straight from its prefab and steps through its stage buttons. Both expect level caps that match
 * the row counts of the level tables.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RebirthResultTests : NetworkTest
{
    /// <summary>
    /// Reads the label text of the child at a slash-separated path under the window; with a wrong
    /// path Find returns null and the GetComponent call throws instead of returning an empty
    /// string.
    /// </summary>
    static string Text(Component window, string path)
    {
        return window.transform.Find(path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void TheResultShowsTheStatsAndTheLevelCapBeforeAndAfterTheRebirth()
    {
        WriteData("Resources/StringTable/English.json", "{ \"UIText.LvPlusValue\": \"Lv.{0}\", \"UIText.StatInteger\": \"{0}\" }");
        WriteTable("creaturedata", new[]
        {
            new { _creatureId = 0x1231, _name = "Rook", _baseHp = 100, _baseMp = 20, _skill0 = 11, _skill1 = 12 },
            new { _creatureId = 0x1232, _name = "Rook+", _baseHp = 150, _baseMp = 20, _skill0 = 11, _skill1 = 12 },
        });
        WriteTable("skilldata", new[] { new { _skillId = 11, _skillName = "Slash" }, new { _skillId = 12, _skillName = "Guard" } });
        WriteTable("learnskilltable", new[] { new { _skillIndex = 1, _grade = 2, _level = 1 } });
        // leveltable1 gets 3 empty rows and leveltable2 gets 5; the level labels below expect Lv.3
        // and Lv.5, these row counts.
        WriteTable("leveltable1", new object[3].Select(_ => new { }));
        WriteTable("leveltable2", new object[5].Select(_ => new { }));
        // The reply names instance 7 with the Rook+ code; the creature added below carries the
        // same index 7, and the test waits for its grade to reach 2.
        Reply("REBIRTH_CREATURE", "{ \"rebirth_creature\": { \"crs_idx\": 7, \"crs_code\": \"1232\", \"crs_level\": 1 }, \"lord_info\": { \"gold\": 900 } }");
        var network = StartNetwork();
        GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
        var creature = new InventoryCreatureData(new CreatureInfo { crs_idx = 7, crs_code = "1231", crs_level = 1 });
        InventoryCreatureManager.instance.AddItem(creature);

        network.SendRebirthCreature(7);
        Assert.True(RunUntil(() => creature.grade == 2));

        var result = GUIManager.LoadGUI("GUI/ComposeResultPopupRebirth", GUIManager.instance.uiAnchor).GetComponent<ComposeResultPopupRebirth>();
        result.UpdateDisplay();
        // Frames pass before the checks so the popup can finish opening.
        Frames(30);

        Assert.True(result.isOpened);
        Assert.Equal("100", Text(result, "Before/HP"));
        Assert.Equal("150", Text(result, "After/HP"));
        Assert.Equal("Lv.3", Text(result, "Level/Before"));
        Assert.Equal("Lv.5", Text(result, "Level/After"));
        // The rise text is the HP gain, 150 after minus 100 before.
        Assert.Equal("HP +50", result.GetComponentInChildren<StatRiseDirect>().transform.Find("uiRiseText").GetComponent<UILabel>().text);

        // Grade 2 within the new cap opens the second skill, shown beside the first.
        Assert.Equal(new[] { "Slash", "Guard" }, result.GetComponentsInChildren<CreatureSkillIcon>(false).Select(i => i.curSkillData.skillName));
        Assert.Equal(ButtonState.On, result.transform.Find("Unlock").GetComponent<SpriteOnOff>().state);

        // Its detail lists every stat over the result; the back key takes it away first.
        Type("Detail");
        var detail = GUIManager.instance.GetWindow(WindowType.HeroStatDetailPopup);
        Assert.True(detail.isOpened);
        // StartsWith leaves room for stats past MP; the values are the Rook+ row's HP and MP, so
        // the detail shows the creature after rebirth.
        Assert.StartsWith("HP 150\nMP 20\n", Text(detail, "Stats"));
        Type("!back");
        // One frame runs so the back key is handled before the open states are read.
        UnityEngine.Player.Frame();
        Assert.False(detail.isOpened);
        Assert.True(result.isOpened);

        Type("Close");
        Assert.False(result.isOpened);
    }

    [Fact]
    public void TheRebirthDetailShowsEachStageAndItsLevelCap()
    {
        WriteData("Resources/StringTable/English.json", "{ \"UIText.LvPlusValue\": \"Lv.{0}\" }");
        WriteTable("creaturedata", new[] { new { _creatureId = 0x1231, _name = "Rook" }, new { _creatureId = 0x1232, _name = "Rook+" } });
        WriteTable("leveltable2", new object[5].Select(_ => new { }));
        StartGUI();
        var creature = new InventoryCreatureData(new CreatureInfo { crs_idx = 7, crs_code = "1231", crs_level = 1 });
        // The popup is instantiated from its prefab under the UI anchor instead of opened as a
        // window, and its closing is read from activeSelf.
        var detail = ((GameObject)Object.Instantiate(Resources.Load<GameObject>("GUI/Widget/HeroInfoRebirthDetailInfoPopup"), GUIManager.instance.uiAnchor)).GetComponent<HeroInfoRebirthDetailInfoPopup>();

        detail.UpdateDisplay(creature);
        Assert.Equal(new[] { "Rook", "Rook+" }, detail.GetComponentsInChildren<UIButton>(false).Where(b => b.name.StartsWith("Stage")).Select(b => b.titleText));

        Type("Stage2");
        Assert.False(detail.transform.Find("Creatures/Stages").gameObject.activeSelf);
        Assert.Equal("Rook+", Text(detail, "Stat/uiCreatureName"));
        // Lv.5 matches the five rows of leveltable2, the only level table written in this test.
        Assert.Equal("Lv.5", Text(detail, "Stat/uiMaxLevel"));

        Type("StatClose");
        Assert.True(detail.transform.Find("Creatures/Stages").gameObject.activeSelf);
        Type("Close");
        Assert.False(detail.gameObject.activeSelf);
    }
}
