using UnityEngine;

/// <summary>
/// GameRule members that the data-table managers call.
/// </summary>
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

	/// <summary>
	/// The lord whose mastery applies to a creature in battle: the player's own lord for the
	/// player's creatures. Monsters and other lords' creatures get null here (no lord bonus).
	/// </summary>
	public LordData GetProperLordData(CreatureDataContainer data)
	{
		if (data == null)
			return null;

		if (data.lordType == LordType.MyLord)
			return LordUserManager.instance.lordData;

		return null;
	}

	/// <summary>
	/// A dungeon of the guild raid: its region is one GetGameStageTypeFromRegionId maps to
	/// GameStageType.GuildRaidDungeon.
	/// </summary>
	public bool IsGuildRaidDungeon(int dungeonID)
	{
		return GetGameStageTypeFromRegionId(GetRegionIdFromDungeonId(dungeonID)) == GameStageType.GuildRaidDungeon;
	}
}
