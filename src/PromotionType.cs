/// <summary>
/// None is -1, LordLevel 0 and DungeonClear 1; Max 2 counts the real kinds.
/// </summary>
public enum PromotionType
{
	None = -1,
	LordLevel,
	DungeonClear,
	Max
}
