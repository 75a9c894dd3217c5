/*
 * Builds a hero in data tables and checks the hero screens through their labels. WriteHero writes
 * the string table, the creature, skill and unlock tables, one owned creature with its gene count,
 * and a GameRule object, all before StartGUI. Open creates a window through the GUI event and then
 * opens it. Text reads a child label by transform path. The skill tests turn on the gene count
 * against the per-level gene cost and on the unlock table. The portrait tests check which comment
 * line is spoken, where the member button leads, and that the level label follows whoever is
 * shown.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class HeroScreenTests : UITest
{
    InventoryCreatureData creature;

    // Rook (0x1231, grade 1, level 20) with four skills; slot 1 opens at grade 1 level 10, slot 2 at grade 2.
    void WriteHero(int genes)
    {
        // Only these keys are defined, so labels that use them render as "Lv.1", "Needs level 1"
        // and "Genes 2".
        WriteData("Resources/StringTable/English.json", "{ \"UIText.LvPlusValue\": \"Lv.{0}\", \"UIText.StatInteger\": \"{0}\", "
            + "\"UIText.SkillCastableNeedLevel\": \"Needs level {0}\", \"UIText.CommonHeroGene\": \"Genes\" }");
        WriteTable("creaturedata", new[]
        {
            new { _creatureId = 0x1231, _name = "Rook", _skill0 = 11, _skill1 = 12, _skill2 = 13, _skill3 = 14 },
            new { _creatureId = 0x1235, _name = "Rook the Great", _skill0 = 11, _skill1 = 12, _skill2 = 13, _skill3 = 14 },
        });
        WriteTable("skilldata", new[]
        {
            new { _skillId = 11, _skillName = "Slash", _skillDesc = "Hits one foe.", _skillRangeType = (byte)RangeType.Cross, _range = 2, _skillEffectRangeType = (byte)RangeType.Normal, _skillEffectRange = 1 },
            new { _skillId = 12, _skillName = "Guard", _skillDesc = "", _skillRangeType = (byte)0, _range = 0, _skillEffectRangeType = (byte)0, _skillEffectRange = 0 },
            new { _skillId = 13, _skillName = "Storm", _skillDesc = "", _skillRangeType = (byte)0, _range = 0, _skillEffectRangeType = (byte)0, _skillEffectRange = 0 },
            new { _skillId = 14, _skillName = "Calm", _skillDesc = "", _skillRangeType = (byte)0, _range = 0, _skillEffectRangeType = (byte)0, _skillEffectRange = 0 },
        });
        // Every skill costs 2 genes at its first level, then 4, 6 and 8.
        WriteTable("skillleveltable", new[] { 11, 12, 13, 14 }.Select(id => new { _skillId = id, _maxLevel = 5, _needGenes = new[] { 2, 4, 6, 8 } }));
        // Slot 1 opens at grade 1 level 10, which this level-20 creature passes. Slot 2 opens at
        // grade 2 level 1.
        WriteTable("learnskilltable", new[] { new { _skillIndex = 1, _grade = 1, _level = 10 }, new { _skillIndex = 2, _grade = 2, _level = 1 }, new { _skillIndex = 3, _grade = 3, _level = 1 } });
        // The skill levels start at 1, 1, 0, 0, 0.
        creature = new InventoryCreatureData(new CreatureInfo { crs_idx = 7, crs_code = "1231", crs_level = 20, skill_levels = new List<int> { 1, 1, 0, 0, 0 } });
        InventoryCreatureManager.instance.AddItem(creature);
        GeneDataManager.instance.UpdateGene(new GeneInfo { gene_code = "1231", gene_count = genes });
        new GameObject("GameRule").AddComponent<GameRule>();
    }

    static T Open<T>(WindowType type) where T : WindowGUI
    {
        // The create event must come first so that GetWindow finds the window instance.
        EventGenerator.instance.UpdateGUI(GUIEventType.Create, type);
        var window = (T)GUIManager.instance.GetWindow(type);
        window.OpenWindow();
        return window;
    }

    static string Text(Component window, string path)
    {
        return window.transform.Find(path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void SkillScreenShowsTheFourSkillsAndOpensTheLevelUpOfAnUnlockedSkill()
    {
        WriteHero(genes: 3);
        StartGUI();
        var screen = Open<HeroInfoCreatureSkillGUI>(WindowType.HeroInfoCretureSkill);
        screen.UpdateDisplay(creature);

        var icons = screen.GetComponentsInChildren<CreatureSkillIcon>(false);
        Assert.Equal(new[] { "Slash", "Guard", "Storm", "Calm" }, icons.Select(i => i.curSkillData.skillName));
        // Four different positions show the icons are laid out rather than stacked on one spot.
        Assert.Equal(4, icons.Select(i => i.transform.localPosition).Distinct().Count());
        // The caster label reads "Rook the Great", not the owned creature's own name "Rook".
        Assert.Equal("Rook the Great", Text(screen, "uiCasterName"));
        Assert.Equal("Hits one foe.", Text(screen, "uiSkillDesc"));
        Assert.Equal("Lv.1", Text(screen, "uiSkillLevel"));
        // Slash's range type and range fill the attack tile sprite and size.
        Assert.Equal("Cross", screen.transform.Find("Range/AttackTile").GetComponent<UISprite>().spriteName);
        Assert.Equal("2", Text(screen, "Range/AttackSize"));
        Assert.Equal("Genes 2", Text(screen, "uiSkillNeedResources"));
        // Level 1 costs 2 genes, so holding 3 shows the level-up marker on the first icon.
        Assert.True(icons[0].transform.Find("uiLevelUp").gameObject.activeSelf);   // 3 genes cover the 2 of level 1

        // Slot 2 opens at grade 2: the screen tells why and the level-up stays shut.
        icons[2].gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        // The label prints the unlock row's level of 1, even though grade 2 is what keeps the slot
        // shut.
        Assert.Equal("Needs level 1", Text(screen, "uiSkillNeedResources"));
        Type("LevelUp");
        Assert.False(GUIManager.instance.IsOpen(WindowType.HeroInfoSkillLevelUp));

        icons[0].gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        Type("LevelUp");
        var levelUp = (HeroSkillLevelUpGUI)GUIManager.instance.GetWindow(WindowType.HeroInfoSkillLevelUp);
        Assert.True(levelUp.isOpened);
        Assert.Equal("Slash", Text(levelUp, "uiSkillName"));
        // The gene label shows the 3 held over the 2 needed.
        Assert.Equal("3/2", Text(levelUp, "uiGeneCount"));
    }

    [Fact]
    public void SkillLevelUpShowsWhyWhenTheGenesFallShort()
    {
        WriteHero(genes: 1);
        StartGUI();
        var screen = Open<HeroInfoCreatureSkillGUI>(WindowType.HeroInfoCretureSkill);
        screen.UpdateDisplay(creature);
        // One gene is short of the 2 needed, so the marker stays hidden.
        Assert.False(screen.GetComponentsInChildren<CreatureSkillIcon>(false)[0].transform.Find("uiLevelUp").gameObject.activeSelf);

        Type("LevelUp");
        // The first press opens the level-up window for the selected skill, and the second asks to
        // level up.
        Type("LevelUp");
        // The shortfall brings up a message box with the gene cost, and the level-up window stays
        // open behind it.
        Assert.Contains("[MessageBoxGUI]" + System.Environment.NewLine + "  label: Genes 2", Touchscreen.Describe());
        Assert.True(GUIManager.instance.IsOpen(WindowType.HeroInfoSkillLevelUp));
    }

    [Fact]
    public void PortraitPopupSpeaksAHeroLineAndJumpsToTheHeroScreen()
    {
        // The comment rows give the lord the line from row 999 and this hero the line from row
        // 0x123.
        WriteTable("creaturedata", new[] { new { _creatureId = 0x1231, _name = "Rook", _creatureIcon = "rook" } });
        WriteTable("commentdata", new[]
        {
            new { _creatureNumbering = 0x123, _commentType = 1, _creatureFace = 0, _creatureComment = "Ready when you are." },
            new { _creatureNumbering = 999, _commentType = 1, _creatureFace = 0, _creatureComment = "My lord." },
        });
        InventoryCreatureManager.instance.AddItem(new InventoryCreatureData(new CreatureInfo { crs_idx = 7, crs_code = "1231", crs_level = 3 }));
        StartGUI();
        var popup = (HeroPortraitPopupGUI)GUIManager.instance.OpenAndReturnWindow(WindowType.HeroPortraitPopupGUI);

        popup.DisplayLord();
        // The member info button is hidden while the lord is shown.
        Assert.False(popup.uiMemberInfoButton.gameObject.activeSelf);
        Type("Portrait");
        Assert.Equal("My lord.", Text(popup, "Speech/Text"));
        Type("Back");
        Assert.False(popup.isOpened);

        GUIManager.instance.OpenWindow(WindowType.HeroPortraitPopupGUI);
        // The popup is reopened first because Back closed it.
        popup.DisplayMember(7, true);
        Type("Portrait");
        Assert.Equal("Ready when you are.", Text(popup, "Speech/Text"));

        // The member button closes the popup and opens the hero info screen on this hero, with the
        // detail stat tab selected.
        Type("MemberInfo");
        Assert.False(popup.isOpened);
        var heroInfo = GUIManager.instance.GetWindow(WindowType.HeroInfo);
        Assert.True(heroInfo.isOpened);
        Assert.Equal("Rook", Text(heroInfo, "Hero"));
        Assert.Equal("DetailStat", Text(heroInfo, "Tab"));
    }

    [Fact]
    public void PortraitPopupShowsTheLordsLevelAfterAHero()
    {
        InventoryCreatureManager.instance.AddItem(new InventoryCreatureData(new CreatureInfo { crs_idx = 7, crs_code = "1231", crs_level = 5 }));
        LordUserManager.instance.lordData.lordLevel = 12;
        StartGUI();
        var popup = (HeroPortraitPopupGUI)GUIManager.instance.OpenAndReturnWindow(WindowType.HeroPortraitPopupGUI);
        popup.DisplayMember(7);
        Assert.Equal("5", Text(popup, "Member/Portrait/uiLevel"));

        popup.DisplayLord();

        // The level label must be rewritten for the lord, not left at the hero's 5.
        Assert.Equal("12", Text(popup, "Member/Portrait/uiLevel"));
    }
}
