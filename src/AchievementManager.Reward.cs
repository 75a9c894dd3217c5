public partial class AchievementManager
{
	public void TakeAndApplyReward(AchievementType type, int managedId, Result_REQ_REWARD_ACHIEVE result)
	{
		Achievement achievement = GetAchievementByManagedSubjectId(type, managedId);
		// The lookup matches the chain that managedId belongs to, not the exact step, so any
		// step's code finds the achievement. When the tab has no achievement of that chain,
		// nothing in the result is applied.
		if (achievement == null)
		{
			return;
		}

		if (result.lord_info != null)
		{
			IXMERO.Tracking.LordUserHelper tracker = new IXMERO.Tracking.LordUserHelper(IXMERO.Tracking.EconomySources.Achievement, IXMERO.Tracking.EconomyActions.CompleteAchievement, managedId.ToString("X6"));
			LordFlag changedFlags = LordUserManager.instance.UpdateServerData(result.lord_info);
			EventGenerator.instance.UpdateLordInfo(changedFlags);
			tracker.SendStateChange();
		}

		if (result.items != null)
		{
			foreach (ItemInfo item in result.items)
			{
				InventoryItemManager.instance.UpdateItem(item, IXMERO.Tracking.EconomySources.Achievement, IXMERO.Tracking.EconomyActions.CompleteAchievement);
				EventGenerator.instance.UpdateItem(DataFunc.ConvertHexU32(item.item_code));
			}
		}

		// When the table has no row for managedId, the achievement's current step is used. Its
		// points are added, and the achievement then moves on to the next step or stays at the
		// last one as rewarded.
		AchieveData rewardedStep = AchieveDataManager.instance.GetDataByManagedAchievementId(managedId) ?? achievement.desc;
		if (rewardedStep != null)
		{
			_achievementPoint += rewardedStep.achievePoint;
			achievement.UpdateAsRewarded(rewardedStep);
		}

		EventGenerator.instance.UpdateAchievementReward(managedId);
	}
}
