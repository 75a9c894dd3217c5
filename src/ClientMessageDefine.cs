/// <summary>
/// The messages shown before the game's tables are there (patch, sign-in), read by
/// StringTableDefineManager from the built-in table.
/// </summary>
public enum ClientMessageDefine
{
	FailedToEnterToy,
	FailedToEnterToyWithAppAuth,
	InternetConnectionIsNotWifi,
	InternetIsNotConnected,
	NEED_GOOGLEPLUS_REVOKE,
	Patch_ERR_LACKOFFREESPACE,
}
