namespace IXMERO.Tracking
{
	/// <summary>
	/// Records the lord's account skill (mastery) points, battle and support, before an action and
	/// reports each kind that changed after it: as spent when the action learned masteries, as gained
	/// otherwise (a purchase).
	/// </summary>
	public class AccountSkillsHelper
	{
		private readonly LordData lordData;
		private readonly int oldBattlePoint;
		private readonly int oldSupportPoint;

		public AccountSkillsHelper(LordData lordData)
		{
			this.lordData = lordData;
			oldBattlePoint = lordData.battlePoint;
			oldSupportPoint = lordData.supportPoint;
		}

		public void SendStateChange(bool isSpent)
		{
			SendChange("account_skills_battle", oldBattlePoint, lordData.battlePoint, isSpent);
			SendChange("account_skills_support", oldSupportPoint, lordData.supportPoint, isSpent);
		}

		private static void SendChange(string currency, int before, int after, bool isSpent)
		{
			if (before == after)
			{
				return;
			}

			if (isSpent)
			{
				new EconomySinkEvent(currency, before - after, after, EconomyActions.PurchaseAccountSkills, ProgressionTypes.AccountSkills, null).Send();
			}
			else
			{
				new EconomySourceEvent(currency, after - before, after, EconomyActions.PurchaseItem, EconomySources.Shop, null).Send();
			}
		}
	}
}
