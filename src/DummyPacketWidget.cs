/*
 * Builds locally made packet objects from data tables, shaped like server results: hired
 * creatures, monsters, expeditions, costumes, equipment and a recommended friend. Instance IDs
 * come from static counters that start at -2 (friends at -3) and go down with each object made, so
 * the IDs stay negative and are shared by all instances. GeneratePotential steps through the
 * potential table so that consecutive potentials differ in type. CreateExpedition rotates a shared
 * artifact type on each call. SetDefaultResultPacketInfo copies the command and packet number of a
 * sent packet into a result marked as success.
 */
using System.Collections.Generic;
using System.Text;

public class DummyPacketWidget
{
    /// <summary>
    /// These are static, so the counters keep going across every instance of the class.
    /// </summary>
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
    }

    /// <summary>
    /// Returns null when the code is not in the creature table. Grade and level are passed to the
    /// experience lookup as zero-based values, so level 30 is passed as 29. One potential is made
    /// for each job level, numbered from 1.
    /// </summary>
    public HiredInfo CreatureDataFromTable(int code, int level = 1)
    {
        CreatureData creatureData = CreatureDataManager.GetData(code);
        if (creatureData == null)
        {
            return null;
        }
        GameRule.CreatureNumberingInfo numbering = GameRule.GetCreatureNumbering(code);
        HiredInfo hired = new HiredInfo();
        hired.crs_idx = creatureInstanceID;
        // The code is stored as an uppercase hex string, so 255 becomes "FF".
        hired.crs_code = code.ToString("X");
        // The byte cast wraps levels above 255; for example, 256 becomes 0.
        hired.crs_level = (byte) level;
        hired.experience = LevelTableManager.GetMaxExpAtLevel(numbering.jobLevel - 1, level - 1, (GrowthType) creatureData.levelType, out _);
        hired.grade = numbering.jobLevel;
        hired.passive_level = 1;
        hired.mastery = 0f;
        hired.costume_code = "-1";
        hired.potentials = new List<PotentialInfo>();
        for (int i = 0; i < numbering.jobLevel; i++)
        {
            PotentialInfo potential = new PotentialInfo();
            potential.idx = PotentialInstanceID;
            potential.pt_no = i + 1;
            potential.pt_code = this.GeneratePotential().potentialId;
            potential.pt_phase = 1;
            potential.pt_level = 1;
            hired.potentials.Add(potential);
            // Each potential uses its own ID. The creature counter goes down once, after it has
            // been assigned, so the first creature gets -2.
            PotentialInstanceID -= 1L;
        }
        creatureInstanceID -= 1L;
        return hired;
    }

    /// <summary>
    /// Moves the saved index to the next entry whose type differs from the entry at it, wrapping
    /// at the end, and returns that entry. If every entry shares one type, this never returns.
    /// </summary>
    public PotentialTable GeneratePotential()
    {
        // The entry at the saved index is the starting point. Since the index of the returned
        // entry stays saved, the next call starts from it. For types A, A, B at indexes 0 to 2,
        // starting at index 0 skips index 1 and returns B; the next call wraps to index 0 and
        // returns A.
        PotentialTable potential = PotentialTableManager.GetDataAtIndex(potentialIndex);
        while (true)
        {
            potentialIndex += 1;
            // Wraps using the length of the table's data array.
            if (potentialIndex >= PotentialTableManager.instance.data.Length)
            {
                potentialIndex = 0;
            }
            PotentialTable next = PotentialTableManager.GetDataAtIndex(potentialIndex);
            if (potential.potentialtype != next.potentialtype)
            {
                potential = next;
                break;
            }
        }
        return potential;
    }

    /// <summary>
    /// Copies the fields of existing potential data one to one and uses no counter.
    /// </summary>
    public PotentialInfo GeneratePotential(PotentialData potentialData)
    {
        PotentialInfo potentialInfo = new PotentialInfo();
        potentialInfo.idx = potentialData.instanceID;
        potentialInfo.pt_no = potentialData.number;
        potentialInfo.pt_code = potentialData.dataID;
        potentialInfo.pt_phase = potentialData.potentialPhase;
        potentialInfo.pt_level = potentialData.potentialLevel;
        return potentialInfo;
    }

    /// <summary>
    /// Returns null for codes not in the creature table. The counter goes down before it is
    /// assigned, unlike for creatures, so the first monster gets -3.
    /// </summary>
    public MonsterInfo MonsterDataFromTable(int code, int level = 1)
    {
        if (CreatureDataManager.GetData(code) == null)
        {
            return null;
        }
        MonsterInfo monster = new MonsterInfo();
        monsterInstanceID -= 1L;
        monster.mon_idx = monsterInstanceID;
        monster.mon_code = code.ToString("X");
        monster.mon_level = level;
        return monster;
    }

    /// <summary>
    /// The reward is looked up by the region code read as hex. Each call uses the current
    /// expedition ID and artifact type, then moves both on.
    /// </summary>
    public ExpeditionGroupInfo CreateExpedition(byte index, string regionCode, long myMercenaryID, int myCreatureLevel, int myCreatureGrade, string myMercenayTableICode, long friendID, int friendCreatureLevel, int friendCreatureGrade, string friendMercenayTableICode, long friendID2, int friendCreatureLevel2, int friendCreatureGrade2, string friendMercenayTableICode2, bool isTuturial)
    {
        ExpeditionReward reward = ExpeditionRewardManager.GetData(DataFunc.ConvertHexU32(regionCode));
        ExpeditionGroupInfo expedition = new ExpeditionGroupInfo();
        expedition.ex_idx = expeditionInstanceID;
        expedition.ex_slot = index;
        expedition.region_code = regionCode;
        expedition.ex_time = reward.time;
        // Tutorial expeditions get -1, but the shared artifact rotation below still advances.
        if (isTuturial)
        {
            expedition.artifact_type = -1;
        }
        else
        {
            expedition.artifact_type = (int) expeditionArtifactType;
        }
        expedition.my_crs_idx = myMercenaryID;
        expedition.my_crs_code = myMercenayTableICode;
        expedition.my_crs_level = myCreatureLevel;
        expedition.my_crs_grade = myCreatureGrade;
        expedition.friend_idx_1 = friendID;
        expedition.crs_code_1 = friendMercenayTableICode;
        expedition.crs_level_1 = friendCreatureLevel;
        expedition.crs_grade_1 = friendCreatureGrade;
        expedition.friend_idx_2 = friendID2;
        expedition.crs_code_2 = friendMercenayTableICode2;
        expedition.crs_level_2 = friendCreatureLevel2;
        expedition.crs_grade_2 = friendCreatureGrade2;
        // The reward time is multiplied by 60 to get seconds, so a time of 30 gives 1800.
        expedition.left_seconds = reward.time * 60;
        expeditionInstanceID -= 1L;
        // Steps to the next artifact type and goes back to GiantGemstone whenever the next value
        // would be 6.
        if ((int) expeditionArtifactType + 1 == 6)
        {
            expeditionArtifactType = ExpeditionArtifactType.GiantGemstone;
        }
        else
        {
            expeditionArtifactType = (ExpeditionArtifactType) ((int) expeditionArtifactType + 1);
        }
        return expedition;
    }

    /// <summary>
    /// The costume code is written in decimal by SetCostumeData, while the creature code is written
    /// in hex. The costume takes the current ID, and the counter goes down afterward.
    /// </summary>
    public CostumeInfo_forFriend friendCostumeDataFromTable(int code, int friendCreatureDataID)
    {
        CostumeInfo_forFriend costume = new CostumeInfo_forFriend();
        this.SetCostumeData(costume, code);
        costume.crs_code = friendCreatureDataID.ToString("X");
        costumeInstanceID -= 1L;
        return costume;
    }

    /// <summary>
    /// Echoes the command and packet number so the result can be matched to its request.
    /// </summary>
    public void SetDefaultResultPacketInfo(PacketCmd sendPacket, ResultPacket resultPacket)
    {
        resultPacket.CMD = sendPacket.CMD;
        resultPacket.packet_no = sendPacket.packet_no;
        resultPacket.ERROR = ErrorCodes.SUCCESS;
    }

    /// <summary>
    /// Returns a fixed friend entry whose soldier is a level-30 creature built through
    /// CreatureDataFromTable, so it also uses up a creature ID and potential IDs.
    /// </summary>
    public LordFriend CreateDungeonRecommendData()
    {
        LordFriend friend = new LordFriend();
        friend.list_idx = 1L;
        friend.friend_idx = -9999999L;
        friend.friend_nick = StringTableManager.GetString(UIText.Mercanery);
        friend.lord_level = 1;
        friend.line = "I want to go travel";
        friend.last_play_date = UtilFunc.GetUtcNow();
        friend.hired_soldier = this.CreatureDataFromTable(1180293, 30);
        return friend;
    }

    private void SetCostumeData(CostumeInfo costumeInfo, int code)
    {
        costumeInfo.costume_idx = costumeInstanceID;
        costumeInfo.crs_idx = -1L;
        costumeInfo.costume_code = code.ToString();
    }

    public EquipmentInfo EquipmentDataFromTable(int code)
    {
        EquipmentInfo equipment = new EquipmentInfo();
        this.SetEquipmentData(code, equipment);
        return equipment;
    }

    /// <summary>
    /// When the code is not in the equipment table, this returns early and leaves the object unset,
    /// and no ID is used.
    /// </summary>
    private void SetEquipmentData(int code, EquipmentInfo equipmentInfo)
    {
        EquipTable equipTable = EquipTableManager.GetData(code);
        if (equipTable == null)
        {
            return;
        }
        equipmentInstanceID -= 1L;
        equipmentInfo.equip_idx = equipmentInstanceID;
        equipmentInfo.crs_idx = -1L;
        equipmentInfo.equip_code = code.ToString("X");
        // New equipment starts with no enchants out of a maximum of 7.
        equipmentInfo.max_enchant_cnt = 7;
        equipmentInfo.enchant_cnt = 0;
        equipmentInfo.belong_count = 0;
        equipmentInfo.options = new List<string>();
        // Adds option entries from the start of the table for as long as quality is greater than i
        // + 1. That gives quality - 1 options, at most 4: quality 3 adds the entries at index 0
        // and 1, and quality 1 adds none.
        for (int i = 0; i < 4; i++)
        {
            RandOptionTable option = RandOptionTableManager.GetDataAtIndex(i);
            if (equipTable.quality <= i + 1)
            {
                break;
            }
            equipmentInfo.options.Add(option.randoptionId.ToString());
        }
    }
}
