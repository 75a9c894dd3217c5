using System.Collections.Generic;

/// <summary>
/// The mailboxes, one per kind (tab), and which one the mail window works on.
/// </summary>
public class MailManager
{
	private static MailManager _instance;

	public static MailManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new MailManager();
			}
			return _instance;
		}
	}

	private readonly Dictionary<MailKind, MailBox> _mailBoxes = new Dictionary<MailKind, MailBox>();
	private readonly MailRequsetTempInfo _mailRequsetTempInfo = new MailRequsetTempInfo();
	private MailKind _reserveOpenMailKind = MailKind.System;

	/// <summary>
	/// The kind the current requests are about; GetCurrentMailBox follows it.
	/// </summary>
	public MailRequsetTempInfo mailRequsetTempInfo { get { return _mailRequsetTempInfo; } }

	/// <summary>
	/// The tab to open the mail window on when it comes back (after a gacha direction); System for
	/// none.
	/// </summary>
	public MailKind reserveOpenMailKind
	{
		get { return _reserveOpenMailKind; }
		set { _reserveOpenMailKind = value; }
	}

	public MailBox GetMailBox(MailKind mailKind)
	{
		MailBox mailBox;
		if (_mailBoxes.TryGetValue(mailKind, out mailBox) == false)
		{
			mailBox = new MailBox();
			_mailBoxes.Add(mailKind, mailBox);
		}
		return mailBox;
	}

	public MailBox GetCurrentMailBox()
	{
		return GetMailBox(_mailRequsetTempInfo.mailKind);
	}
}
