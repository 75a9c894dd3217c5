/// <summary>
/// Implementers expose their RewardType through GetRewardType, the interface's only member.
/// </summary>
public interface RewardPopupData
{
	RewardType GetRewardType();
}
