/// <summary>
/// The rewards of the last result that the result screens show (GUIManager.rewardManager): Init empties
/// them before a result is applied; a lord's level up is recorded with what the new level gives.
/// </summary>
public class RewardManager
{
	public bool isLordLevelUp { get; private set; }
	public int beforeLordLevel { get; private set; }
	public int afterLordLevel { get; private set; }
	public int maxStamina { get; private set; }
	public int battlePoint { get; private set; }
	public int supportPoint { get; private set; }

	public void Init()
	{
		isLordLevelUp = false;
		beforeLordLevel = afterLordLevel = 0;
		maxStamina = battlePoint = supportPoint = 0;
	}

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
