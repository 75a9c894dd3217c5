using System.Collections.Generic;

/// <summary>
/// A mail held in a MailBox: its id, who sent it, what kind of thing it gives, and its parameters
/// (mail[0] is the first: an amount, a shop code in hex, or a text).
/// </summary>
public class MailInfo
{
	private long _mailID;
	private MailSendType _mailSendType;
	private ServerResourceType _serverResourceType;
	private readonly List<string> _parameters = new List<string>();

	public MailInfo(MailListInfo info)
	{
		_mailID = info.mail_idx;
		_mailSendType = info.send_type;
		_serverResourceType = (ServerResourceType)info.item_type;
		if (info.param != null)
		{
			_parameters.AddRange(info.param);
		}
	}

	public long mailID { get { return _mailID; } }

	public MailSendType mailSendType { get { return _mailSendType; } }

	public ServerResourceType serverResourceType { get { return _serverResourceType; } }

	public string this[int index]
	{
		get
		{
			if (index < 0 || index >= _parameters.Count)
			{
				return string.Empty;
			}
			return _parameters[index];
		}
	}
}
