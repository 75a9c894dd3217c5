/// <summary>
/// The kind of an equipment as the equipment and transcend tables store it (their equipType column).
/// A set piece's transcend maximum also depends on its secret grade.
/// </summary>
public enum EquipType : byte
{
	Normal = 0,
	Set = 1,
	Platinum = 2,
}
