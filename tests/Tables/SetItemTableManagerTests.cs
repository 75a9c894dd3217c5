using Xunit;

public class SetItemTableManagerTests : GameTest
{
    [Fact]
    public void SetBonusesAndSetKindsComeFromTheSetRows()
    {
        // Set group ids are hex codes: 0x11 is looked up in the hide table as 11.
        WriteTable("setitemtableEnglish", new[]
        {
            new { _setgroupid = 0x11, _setitemNum = 2, _equipType = 1, _setSkillid01 = 500, _setSkillid02 = 501, _setSkillid03 = 0, _setSkillid04 = 999 },
            new { _setgroupid = 0x11, _setitemNum = 4, _equipType = 1, _setSkillid01 = 0, _setSkillid02 = 0, _setSkillid03 = 0, _setSkillid04 = 0 },
            new { _setgroupid = 0x12, _setitemNum = 2, _equipType = 1, _setSkillid01 = 0, _setSkillid02 = 0, _setSkillid03 = 0, _setSkillid04 = 0 },
            new { _setgroupid = 0x13, _setitemNum = 2, _equipType = 0, _setSkillid01 = 0, _setSkillid02 = 0, _setSkillid03 = 0, _setSkillid04 = 0 },
            new { _setgroupid = 0x14, _setitemNum = 2, _equipType = 1, _setSkillid01 = 0, _setSkillid02 = 0, _setSkillid03 = 0, _setSkillid04 = 0 },
            new { _setgroupid = -1, _setitemNum = 2, _equipType = 1, _setSkillid01 = 0, _setSkillid02 = 0, _setSkillid03 = 0, _setSkillid04 = 0 },
        });
        WriteTable("skilldata", new[] { new { _skillId = 501, _skillName = "Guard", _skillDesc = "Defence +10%" } });
        WriteTable("equiphidetable", new[] { new { _id = 12, _collection = 1 }, new { _id = 14, _collection = 0 } });
        var manager = SetItemTableManager.instance;

        Assert.Equal(4, manager.GetDataByIdAndCount(0x11, 4).setitemNum);
        Assert.Null(manager.GetDataByIdAndCount(0x11, 3));
        Assert.Equal("Defence +10%", manager.GetSetBonusString(0x11, 2, 1));
        Assert.Equal(string.Empty, manager.GetSetBonusString(0x11, 2, 3));   // skill 999 is not in the table
        Assert.Equal(string.Empty, manager.GetSetBonusString(0x11, 2, 4));   // no such bonus slot
        Assert.Equal(string.Empty, manager.GetSetBonusString(0x11, 3, 1));
        Assert.Equal(string.Empty, manager.GetSetBonusString(-1, 2, 1));

        // Armour sets only, hidden collection sets and invalid groups left out, each group once: 0x11 and 0x14.
        Assert.Equal(2, SetItemTableManager.GetSetKindCount());
    }
}
