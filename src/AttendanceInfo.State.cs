/// <summary>
/// A day of the attendance rewards: the day and what it gives (a RewardType and its count).
/// </summary>
public partial class AttendanceInfo
{
	public int day;
	public int reward_type;
	public int reward_count;
}
