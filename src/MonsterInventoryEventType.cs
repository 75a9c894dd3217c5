/// <summary>
/// Values are implicit, from 0 for CreatureLevelUP to 3 for InventoryExtend.
/// </summary>
public enum MonsterInventoryEventType
{
	CreatureLevelUP,
	CreatureRebirth,
    MonsterSell,
	InventoryExtend,	// 인벤토리를 확장 했을 때
}
