/*
 * Maps a mail's send type to the source and action labels of the economy events for what it gave.
 * A null mail gives null for both.
 */
namespace IXMERO.Tracking
{
	/// <summary>
	/// Tracking labels of what a mail gave, by who sent it.
	/// </summary>
	public static class MailUtil
	{
		public static string GetSource(MailInfo mailInfo)
		{
			if (mailInfo == null)
			{
				return null;
			}

			// Unlisted send types fall to the system source, so a new reward mail needs a case
			// here to be labelled otherwise.
			switch (mailInfo.mailSendType)
			{
				case MailSendType.AttendanceReward:
				case MailSendType.EightAttendanceReward:
				case MailSendType.DormantAttendanceUser:
				case MailSendType.NewAttendanceUser:
					return EconomySources.RetentionSystem;
				case MailSendType.GuildAttendanceReward:
				case MailSendType.GuildEvent:
				case MailSendType.GuildRaidReward:
					return EconomySources.SocialGroup;
				case MailSendType.Shop:
				case MailSendType.CoocooBox:
					return EconomySources.Shop;
				case MailSendType.DungeonReward:
				case MailSendType.DungeonMercenaryReward:
					return EconomySources.Adventure;
				default:
					return EconomySources.System;
			}
		}

		public static string GetAction(MailInfo mailInfo)
		{
			if (mailInfo == null)
			{
				return null;
			}

			// Only the four attendance types count as a retention claim. Every other mail, guild
			// attendance included, is an opened mail.
			switch (mailInfo.mailSendType)
			{
				case MailSendType.AttendanceReward:
				case MailSendType.EightAttendanceReward:
				case MailSendType.DormantAttendanceUser:
				case MailSendType.NewAttendanceUser:
					return EconomyActions.ClaimRetentionReward;
				default:
					return EconomyActions.OpenMail;
			}
		}
	}
}
