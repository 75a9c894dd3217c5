/// <summary>
/// A day of the attendance rewards: the day and what it gives (a RewardType, its table id and count).
/// </summary>
public partial class AttendanceInfo
{
	public int day;
}
