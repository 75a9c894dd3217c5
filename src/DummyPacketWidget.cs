using System.Collections.Generic;
using System.Text;

/// <summary>
/// Builds local server-style packets. Every generated instance id is negative so it cannot be taken
/// for a real server id.
/// </summary>
public class DummyPacketWidget
{
    protected static long creatureInstanceID;
    protected static long PotentialInstanceID;
    protected static int potentialIndex;
    protected static long monsterInstanceID;
    protected static long expeditionInstanceID;
    protected static ExpeditionArtifactType expeditionArtifactType;
    protected static long costumeInstanceID;
    protected static long equipmentInstanceID;
    protected static long friendInstanceID;
    private int potentialCount = UtilFunc.GetEnumCount(typeof(PotentialType));

    public DummyPacketWidget()
    {
    }

    /// <summary>
    /// Counters begin at -2 (friend at -3) and count down with each object made.
    /// </summary>
    static DummyPacketWidget()
    {
        expeditionInstanceID = -2L;
        expeditionArtifactType = ExpeditionArtifactType.GiantGemstone;
        costumeInstanceID = -2L;
        equipmentInstanceID = -2L;
        friendInstanceID = -3L;
        creatureInstanceID = -2L;
        PotentialInstanceID = -2L;
        monsterInstanceID = -2L;
        return;
    }

    public HiredInfo CreatureDataFromTable(int code, int level = 1)
    {
        CreatureData data1;
        GameRule.CreatureNumberingInfo info1;
        HiredInfo info2;
        int num1;
        PotentialInfo info3;
        data1 = CreatureDataManager.GetData(code);
        if (data1 == null)
        {
            return null;
        }
        info1 = GameRule.GetCreatureNumbering(code);
        info2 = new HiredInfo();
        info2.crs_idx = creatureInstanceID;
        // Creature codes are sent as hexadecimal text, matching the packet format.
        info2.crs_code = code.ToString("X");
        info2.crs_level = (byte) level;
        // Level and job level are 1-based in the data, while the table lookup takes 0-based
        // indices, hence the -1 on both.
        info2.experience = LevelTableManager.GetMaxExpAtLevel(info1.jobLevel - 1, level - 1, (GrowthType) data1.levelType, out num1);
        info2.grade = info1.jobLevel;
        info2.passive_level = 1;
        info2.mastery = 0f;
        info2.costume_code = "-1";
        info2.potentials = new List<PotentialInfo>();
        // One potential slot is added for each job level, numbered from 1.
        for (int num3 = 0; num3 < info1.jobLevel; num3++)
        {
            info3 = new PotentialInfo();
            info3.idx = PotentialInstanceID;
            info3.pt_no = num3 + 1;
            info3.pt_code = this.GeneratePotential().potentialId;
            info3.pt_phase = 1;
            info3.pt_level = 1;
            info2.potentials.Add(info3);
            PotentialInstanceID -= 1L;
        }
        creatureInstanceID -= 1L;
        return info2;
    }

    /// <summary>
    /// Returns the entry at the saved index, then moves the index to the next entry whose type
    /// differs, wrapping at the end. If every entry shares one type, this never returns.
    /// </summary>
    public PotentialTable GeneratePotential()
    {
        PotentialTable table1;
        table1 = PotentialTableManager.GetDataAtIndex(potentialIndex);
        while (true)
        {
            potentialIndex += 1;
            if (potentialIndex >= PotentialTableManager.instance.data.Length)
            {
                potentialIndex = 0;
            }
            PotentialTable table2 = PotentialTableManager.GetDataAtIndex(potentialIndex);
            if (table1.potentialtype != table2.potentialtype)
            {
                table1 = table2;
                break;
            }
        }
        return table1;
    }

    public PotentialInfo GeneratePotential(PotentialData potentialData)
    {
        PotentialInfo info1;
        info1 = new PotentialInfo();
        info1.idx = potentialData.instanceID;
        info1.pt_no = potentialData.number;
        info1.pt_code = potentialData.dataID;
        info1.pt_phase = potentialData.potentialPhase;
        info1.pt_level = potentialData.potentialLevel;
        return info1;
    }

    public MonsterInfo MonsterDataFromTable(int code, int level = 1)
    {
        MonsterInfo info1;
        if (CreatureDataManager.GetData(code) == null)
        {
            return null;
        }
        info1 = new MonsterInfo();
        // The id is decremented before use, so the first monster gets -3.
        monsterInstanceID -= 1L;
        info1.mon_idx = monsterInstanceID;
        info1.mon_code = code.ToString("X");
        info1.mon_level = level;
        return info1;
    }

    public ExpeditionGroupInfo CreateExpedition(byte index, string regionCode, long myMercenaryID, int myCreatureLevel, int myCreatureGrade, string myMercenayTableICode, long friendID, int friendCreatureLevel, int friendCreatureGrade, string friendMercenayTableICode, long friendID2, int friendCreatureLevel2, int friendCreatureGrade2, string friendMercenayTableICode2, bool isTuturial)
    {
        ExpeditionReward reward1 = ExpeditionRewardManager.GetData(DataFunc.ConvertHexU32(regionCode));
        ExpeditionGroupInfo info1 = new ExpeditionGroupInfo();
        info1.ex_idx = expeditionInstanceID;
        info1.ex_slot = index;
        info1.region_code = regionCode;
        info1.ex_time = reward1.time;
        // Tutorial expeditions carry -1, meaning no artifact, and do not take one from the
        // rotation. The rotation still advances below.
        if (isTuturial)
        {
            info1.artifact_type = -1;
        }
        else
        {
            info1.artifact_type = (int) expeditionArtifactType;
        }
        info1.my_crs_idx = myMercenaryID;
        info1.my_crs_code = myMercenayTableICode;
        info1.my_crs_level = myCreatureLevel;
        info1.my_crs_grade = myCreatureGrade;
        info1.friend_idx_1 = friendID;
        info1.crs_code_1 = friendMercenayTableICode;
        info1.crs_level_1 = friendCreatureLevel;
        info1.crs_grade_1 = friendCreatureGrade;
        info1.friend_idx_2 = friendID2;
        info1.crs_code_2 = friendMercenayTableICode2;
        info1.crs_level_2 = friendCreatureLevel2;
        info1.crs_grade_2 = friendCreatureGrade2;
        // The reward time is held in minutes; for example, 30 gives 1800 left_seconds.
        info1.left_seconds = reward1.time * 60;
        expeditionInstanceID -= 1L;
        // Cycles through the artifact types and wraps back to GiantGemstone after value 5.
        if ((int) expeditionArtifactType + 1 == 6)
        {
            expeditionArtifactType = ExpeditionArtifactType.GiantGemstone;
        }
        else
        {
            expeditionArtifactType = (ExpeditionArtifactType) ((int) expeditionArtifactType + 1);
        }
        return info1;
    }

    public CostumeInfo_forFriend friendCostumeDataFromTable(int code, int friendCreatureDataID)
    {
        CostumeInfo_forFriend info1;
        info1 = new CostumeInfo_forFriend();
        this.SetCostumeData(info1, code);
        info1.crs_code = friendCreatureDataID.ToString("X");
        // SetCostumeData has already used the current id, so the decrement comes after it.
        costumeInstanceID -= 1L;
        return info1;
    }

    public void SetDefaultResultPacketInfo(PacketCmd sendPacket, ResultPacket resultPacket)
    {
        resultPacket.CMD = sendPacket.CMD;
        resultPacket.packet_no = sendPacket.packet_no;
        resultPacket.ERROR = ErrorCodes.SUCCESS;
        return;
    }

    public LordFriend CreateDungeonRecommendData()
    {
        LordFriend friend1 = new LordFriend();
        friend1.list_idx = 1L;
        friend1.friend_idx = -9999999L;
        friend1.friend_nick = StringTableManager.GetString(UIText.Mercanery);
        friend1.lord_level = 1;
        friend1.line = "I want to go travel";
        friend1.last_play_date = UtilFunc.GetUtcNow();
        friend1.hired_soldier = this.CreatureDataFromTable(1180293, 30);
        return friend1;
    }

    private void SetCostumeData(CostumeInfo costumeInfo, int code)
    {
        costumeInfo.costume_idx = costumeInstanceID;
        costumeInfo.crs_idx = -1L;
        // Unlike the other codes, costume codes are written in decimal.
        costumeInfo.costume_code = code.ToString();
        return;
    }

    public EquipmentInfo EquipmentDataFromTable(int code)
    {
        EquipmentInfo info1;
        info1 = new EquipmentInfo();
        this.SetEquipmentData(code, info1);
        return info1;
    }

    private void SetEquipmentData(int code, EquipmentInfo equipmentInfo)
    {
        EquipTable table1 = EquipTableManager.GetData(code);
        if (table1 == null)
        {
            return;
        }
        equipmentInstanceID -= 1L;
        equipmentInfo.equip_idx = equipmentInstanceID;
        equipmentInfo.crs_idx = -1L;
        equipmentInfo.equip_code = code.ToString("X");
        equipmentInfo.max_enchant_cnt = 7;
        equipmentInfo.enchant_cnt = 0;
        equipmentInfo.belong_count = 0;
        equipmentInfo.options = new List<string>();
        // Adds one random option for each step below the table quality, capped at 4. For example,
        // quality 3 adds the options at indices 0 and 1.
        for (int num1 = 0; num1 < 4; num1++)
        {
            RandOptionTable option1 = RandOptionTableManager.GetDataAtIndex(num1);
            if (table1.quality <= num1 + 1)
            {
                break;
            }
            equipmentInfo.options.Add(option1.randoptionId.ToString());
        }
        return;
    }
}
