/// <summary>
/// The equipment kind a set item row applies to (SetItemTable.equipType). Only armour sets count
/// as set kinds in the collection.
/// </summary>
public enum WorkType : byte
{
	ARMOR = 1,
}
