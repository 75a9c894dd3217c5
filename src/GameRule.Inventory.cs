using UnityEngine;

/// <summary>
/// GameRule's rules of creature ids, which the inventory and the creature screens use: an id's
/// lowest hex digit is the creature's job level (grade), the rest its numbering (the creature
/// whatever its grade).
/// </summary>
public partial class GameRule : MonoBehaviour
{
	public class CreatureNumberingInfo
	{
		public int numbering;
		public int jobLevel;
		public JobType jobType;

		public bool IsSameCreature(CreatureNumberingInfo other)
		{
			return other != null && numbering == other.numbering;
		}
	}

	public static CreatureNumberingInfo GetCreatureNumbering(int creatureId)
	{
		CreatureNumberingInfo info = new CreatureNumberingInfo();
		info.numbering = creatureId >> 4;
		info.jobLevel = creatureId & 0xF;
		CreatureData data = CreatureDataManager.GetData(creatureId);
		info.jobType = data != null ? (JobType)data.combatType : JobType.None;
		return info;
	}

	/// <summary>
	/// The id of a creature at a grade (job level 1 to 15).
	/// </summary>
	public static int GetCreatureID(int creatureId, int grade)
	{
		return (creatureId & ~0xF) | (grade & 0xF);
	}
}
