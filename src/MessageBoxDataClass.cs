/// <summary>
/// What a message box shows and whom it answers: the text, an optional title, the buttons
/// (messageBoxButtonType) with optional texts of their own, and the handlers that receive the player's
/// answer. MessageBoxManager.RequestOpen shows it.
/// </summary>
public class MessageBoxData
{
	public delegate void DelegateResultHanlder(MessageBoxResult result);

	public static class ResultType
	{
		public const MessageBoxResultType Ok = MessageBoxResultType.OK;
	}

	public string messageText;
	public string titleMessage;
	public MessageBoxShowType messageBoxButtonType = MessageBoxShowType.OK;
	/// <summary>The OK button's text; the string table's OK when empty.</summary>
	public string OKButtonText;
	/// <summary>The Cancel button's text; the string table's Cancel when empty.</summary>
	public string cancelButtonText;
	/// <summary>Marks a message meant for the developers rather than the player.</summary>
	public bool isDevelopeMessage;

	public event DelegateResultHanlder OnResultHandler;

	public void SetMessageBoxData(string message, DelegateResultHanlder resultHandler, MessageBoxShowType buttonType, string okButtonText, string cancelButtonText)
	{
		this.messageText = message;
		this.messageBoxButtonType = buttonType;
		this.OKButtonText = okButtonText;
		this.cancelButtonText = cancelButtonText;
		if (resultHandler != null)
			OnResultHandler += resultHandler;
	}

	public void SendResult(MessageBoxResult result)
	{
		if (OnResultHandler != null)
			OnResultHandler(result);
	}
}
