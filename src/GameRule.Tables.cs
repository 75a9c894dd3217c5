using UnityEngine;

public partial class GameRule : MonoBehaviour
{
	/// <summary>
	/// Two creature ids name the same creature when they differ only in the job level (grade) that
	/// the id carries, as the grade forms of one creature do (GetCreatureID(id, 1) ... (id, 5)): the
	/// rebirth and recruit tables and the mission check compare ids this way. The job level is the
	/// lowest hex digit of the id.
	/// </summary>
	public static bool IsSameCreature(int creatureID1, int creatureID2)
	{
		return (creatureID1 >> 4) == (creatureID2 >> 4);
	}

	public LordData GetProperLordData(CreatureDataContainer data)
	{
		if (data == null)
			return null;

		if (data.lordType == LordType.MyLord)
			return LordUserManager.instance.lordData;

		return null;
	}

	public bool IsGuildRaidDungeon(int dungeonID)
	{
		return GetGameStageTypeFromRegionId(GetRegionIdFromDungeonId(dungeonID)) == GameStageType.GuildRaidDungeon;
	}
}
