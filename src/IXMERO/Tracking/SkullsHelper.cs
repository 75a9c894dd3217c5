namespace IXMERO.Tracking
{
	/// <summary>
	/// Records the lord's skulls (free and paid cash) before an action and, after it, sends one
	/// economy event for each kind that changed. Build it before the lord data is updated and call
	/// SendStateChange after.
	/// </summary>
	public class SkullsHelper
	{
		protected readonly LordUser lordUser;
		protected readonly string source;
		protected readonly string action;
		protected readonly string target;

		private int oldSkullsFree;
		private int oldSkullsPaid;

		public SkullsHelper(string source, string action, string target = null)
		{
			this.lordUser = LordUserManager.instance.lordUser;
			this.source = source;
			this.action = action;
			this.target = target;
			SaveState();
		}

		protected virtual void SaveState()
		{
			oldSkullsFree = lordUser.jewelry;
			oldSkullsPaid = lordUser.cashJewelry;
		}

		public virtual void SendStateChange()
		{
			int skullsFree = lordUser.jewelry;
			if (skullsFree != oldSkullsFree)
			{
				EconomyEvent.SendImmediatly("skulls_free", skullsFree - oldSkullsFree, skullsFree, action, source, target);
			}

			int skullsPaid = lordUser.cashJewelry;
			if (skullsPaid != oldSkullsPaid)
			{
				EconomyEvent.SendImmediatly("skulls_paid", skullsPaid - oldSkullsPaid, skullsPaid, action, source, target);
			}
		}
	}
}
