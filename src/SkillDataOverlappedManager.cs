/// <summary>
/// Gives a creature's skill at a slot index, or null without a creature.
/// </summary>
public static class SkillDataOverlappedManager
{
	public static SkillData GetDataAtIndexInCreatureData(InventoryCreatureData creature, int index)
	{
		if (creature == null)
			return null;

		return SkillDataManager.GetDataAtIndexInCreatureData(creature.data, index);
	}
}
