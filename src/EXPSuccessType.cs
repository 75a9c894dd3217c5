/// <summary>
/// How well an experience enchant succeeded; the value is the success column of the
/// levelEnchantFormular table, which GetLevelEnchantFormular looks the formula up by.
/// </summary>
public enum EXPSuccessType : byte
{
	Normal = 0,
	Great = 1,
}
