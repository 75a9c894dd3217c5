using System.Collections.Generic;

/// <summary>
/// What a listed mail carries besides its id, box and content kind: who sent it (send_type) and its
/// parameters (param: the amount, the shop code of a gacha, the text of a String mail, ...).
/// </summary>
public partial class MailListInfo
{
	public MailSendType send_type = MailSendType.None;
	public List<string> param;
}
