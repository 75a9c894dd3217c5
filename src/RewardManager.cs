/// <summary>
/// The rewards of the last result that the result screens show (GUIManager.rewardManager): Init empties
/// them before a result is applied; a lord's level up is recorded with what the new level gives.
/// </summary>
public class RewardManager
{
	public bool isLordLevelUp { get; private set; }
	public int beforeLordLevel { get; private set; }
	public int afterLordLevel { get; private set; }
	/// <summary>The lord's maximum stamina, battle and support points at the new level.</summary>
	public int maxStamina { get; private set; }
	public int battlePoint { get; private set; }
	public int supportPoint { get; private set; }

	public void Init()
	{
		isLordLevelUp = false;
		beforeLordLevel = afterLordLevel = 0;
		maxStamina = battlePoint = supportPoint = 0;
	}

	/// <summary>
	/// Records a level up when the new level is above the old one; nothing else is recorded.
	/// </summary>
	public void LordLevelUpReward(int beforeLevel, int afterLevel, int newMaxStamina, int newBattlePoint, int newSupportPoint)
	{
		if (afterLevel <= beforeLevel)
			return;
		isLordLevelUp = true;
		beforeLordLevel = beforeLevel;
		afterLordLevel = afterLevel;
		maxStamina = newMaxStamina;
		battlePoint = newBattlePoint;
		supportPoint = newSupportPoint;
	}
}
