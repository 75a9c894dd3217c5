namespace IXMERO.Tracking
{
	/// <summary>
	/// A change of a currency: the amount, the balance after it, the action (EconomyActions), the
	/// source (EconomySources) and the target. The flow is "source" for a gain and "sink" for a spend.
	/// </summary>
	public class EconomyEvent : TrackingEvent
	{
		public const string EventType = "economy_f";
		public const string FlowSource = "source";
		public const string FlowSink = "sink";

		public EconomyEvent(string currency, int amount, int balance, string action, string source, string target = null)
			: this(amount < 0 ? FlowSink : FlowSource, currency, amount, balance, action, source, target)
		{
		}

		protected EconomyEvent(string flow, string currency, int amount, int balance, string action, string source, string target = null)
			: base(EventType)
		{
			SetParameter("flow", flow);
			SetParameter("currency", currency);
			SetParameter("amount", amount);
			SetParameter("balance", balance);
			SetParameter("action", action);
			SetParameter("source", source);
			SetParameter("target", target);
		}

		/// <summary>
		/// Builds the event for a signed change (e.g. -150 gold leaving 350) and sends it at once.
		/// </summary>
		public static void SendImmediatly(string currency, int amount, int balance, string action, string source, string target = null)
		{
			new EconomyEvent(currency, amount, balance, action, source, target).Send();
		}
	}

	public class EconomySinkEvent : EconomyEvent
	{
		public EconomySinkEvent(string currency, int amount, int balance, string action, string source, string target = null)
			: base(FlowSink, currency, amount, balance, action, source, target)
		{
		}
	}

	public class EconomySourceEvent : EconomyEvent
	{
		public EconomySourceEvent(string currency, int amount, int balance, string action, string source, string target = null)
			: base(FlowSource, currency, amount, balance, action, source, target)
		{
		}
	}
}
