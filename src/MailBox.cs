using System.Collections.Generic;

/// <summary>
/// One kind of mailbox (a tab): the mails fetched so far, newest first in the order the pages came,
/// and how many the server says it holds.
/// </summary>
public class MailBox
{
	private readonly List<MailInfo> _mailContainer = new List<MailInfo>();
	private int _totalMailCount;
	private bool _isShowExpiredMail;

	/// <summary>
	/// The mails held; the last one is the oldest and the cursor for the next page.
	/// </summary>
	public List<MailInfo> mailContainer { get { return _mailContainer; } }

	public int totalMailCount
	{
		get { return _totalMailCount; }
		set { _totalMailCount = value; }
	}

	/// <summary>
	/// Whether a mail of this box has expired or expires within a day.
	/// </summary>
	public bool isShowExpiredMail
	{
		get { return _isShowExpiredMail; }
		set { _isShowExpiredMail = value; }
	}

	public void AddMail(MailInfo mailInfo)
	{
		if (mailInfo == null)
		{
			return;
		}
		_mailContainer.Add(mailInfo);
	}

	public MailInfo GetMail(long mailID)
	{
		return _mailContainer.Find(mail => mail.mailID == mailID);
	}

	/// <summary>
	/// Drops a read (or expired) mail; the box then holds one fewer on the server too.
	/// </summary>
	public void RemoveMail(long mailID)
	{
		int index = _mailContainer.FindIndex(mail => mail.mailID == mailID);
		if (index < 0)
		{
			return;
		}
		_mailContainer.RemoveAt(index);
		if (_totalMailCount > 0)
		{
			_totalMailCount--;
		}
	}
}
