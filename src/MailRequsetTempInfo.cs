/// <summary>
/// The mailbox the mail window asked for, kept while its info and list requests are answered.
/// </summary>
public class MailRequsetTempInfo
{
	public MailKind mailKind = MailKind.Mail;
}
