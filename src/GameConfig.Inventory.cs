/// <summary>
/// The extra reward of the event of the dungeon entered (None when it has no event).
/// </summary>
public partial class GameConfig
{
	public RewardType dungeonEnterEventRewardType = RewardType.None;
}
