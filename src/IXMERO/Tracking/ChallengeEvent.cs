namespace IXMERO.Tracking
{
	/// <summary>
	/// The start or end of a challenge (a dungeon, PVP or dimension stage run).
	/// </summary>
	public class ChallengeEvent : TrackingEvent
	{
		public const string EventType = "challenge_f";
		public const string StatusStart = "start";
		public const string StatusEnd = "end";

		public ChallengeEvent(string status, string challengeId)
			: base(EventType)
		{
			SetParameter("status", status);
			SetParameter("challenge_id", challengeId);
		}

		public static void SendChallengeStartEvent(string challengeId)
		{
			new ChallengeEvent(StatusStart, challengeId).Send();
		}

		/// <summary>
		/// result is 1 for a win and -1 for a loss; a combat power of -1 means there was none to
		/// report (no mercenary, no fixed opponent).
		/// </summary>
		public static void SendChallengeEndEvent(string challengeId, int result, int score, int mercenaryCombatPower, int teamCombatPower, int challengeCombatPower)
		{
			ChallengeEvent challengeEvent = new ChallengeEvent(StatusEnd, challengeId);
			challengeEvent.SetParameter("result", result);
			challengeEvent.SetParameter("score", score);
			challengeEvent.SetParameter("mercenary_combat_power", mercenaryCombatPower);
			challengeEvent.SetParameter("team_combat_power", teamCombatPower);
			challengeEvent.SetParameter("challenge_combat_power", challengeCombatPower);
			challengeEvent.Send();
		}
	}

	/// <summary>
	/// The state of one hero that took part in a challenge. Analytics back ends may leave it out
	/// (UnityAnalytics does).
	/// </summary>
	public partial class ChallengeStatEvent : TrackingEvent
	{
		public const string EventType = "challenge_stat_f";

		public ChallengeStatEvent(string heroId, int level, int combatPower)
			: base(EventType)
		{
			SetParameter("hero_id", heroId);
			SetParameter("level", level);
			SetParameter("combat_power", combatPower);
		}
	}
}
