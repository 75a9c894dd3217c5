/// <summary>
/// Six byte-sized members numbered 0 to 5; the default is VALRITOUserData.
/// </summary>
public enum VALRITOSaveDataType : byte
{
	VALRITOUserData,
	VALRITOOptionData,
	VALRITOSystemData,
	VALRITOInfinityDungeon,
	VALRITOGuildUserData,
	VALRITOEventCoin
}
