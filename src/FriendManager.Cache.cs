/// <summary>
/// The friends seen on this device: a save file per lord, one tag per friend. A friend with no tag
/// in an existing file is new.
/// </summary>
public partial class FriendManager
{
	public string GetFriendCacheFileName()
	{
		return UtilFunc.VALRITOSaveFilePath(VALRITOSaveDataType.VALRITOUserData, string.Format("friendlist_{0}", LordUserManager.instance.lordData.lordID));
	}

	public string GetFriendListCacheTag(long friendId)
	{
		return string.Format("{0}?tag={1}", GetFriendCacheFileName(), friendId);
	}
}
