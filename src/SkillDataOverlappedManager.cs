/// <summary>
/// The skills of an owned creature as its screens show them: the skill in each slot of its creature
/// data.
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
