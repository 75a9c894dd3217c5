using System.Collections.Generic;

// What the achievement lists and the reward carry besides the codes the network handlers read:
// the count reached and whether the reward was taken (Achievement.Update), and the lord's new
// amounts after a reward (AchievementManager.TakeAndApplyReward).

public partial class AchieveList
{
	public int count;
	public bool reward;
}

public partial class AchieveLoginList
{
	public int count;
	public bool reward;
}

public partial class Result_REQ_REWARD_ACHIEVE
{
	public LordInfo lord_info;
	public List<ItemInfo> items;
}
