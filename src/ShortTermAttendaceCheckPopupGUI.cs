/// <summary>
/// The short-term attendance popup, opened when its list came (ShortAttendPopupManager and
/// ShortAttendDataManager hold it); the close button or the back key closes it.
/// </summary>
public class ShortTermAttendaceCheckPopupGUI : PopupGUI
{
	/// <summary>
	/// The reward kind of a reward row's resource type (a ServerResourceType number).
	/// </summary>
	public static RewardType GetRewardType(byte resourceType)
	{
		return ScoreGradeReward.ToRewardType((ServerResourceType)resourceType);
	}
}
