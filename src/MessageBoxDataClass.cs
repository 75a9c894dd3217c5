/// <summary>
/// What a message box shows and whom it answers: the text, an optional title, the buttons
/// (messageBoxButtonType) with optional texts of their own, and the handlers that receive the player's
/// answer. MessageBoxManager.RequestOpen shows it.
/// </summary>
public class MessageBoxData
{
	public delegate void DelegateResultHanlder(MessageBoxResult result);

	/// <summary>The answers by the names some callers use; each is MessageBoxResultType.OK.</summary>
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

	/// <summary>Fills the box in one call: the text, the handler (added to those there), the buttons and
	/// their texts (null keeps the defaults).</summary>
	public void SetMessageBoxData(string message, DelegateResultHanlder resultHandler, MessageBoxShowType buttonType, string okButtonText, string cancelButtonText)
	{
		this.messageText = message;
		this.messageBoxButtonType = buttonType;
		this.OKButtonText = okButtonText;
		this.cancelButtonText = cancelButtonText;
		if (resultHandler != null)
			OnResultHandler += resultHandler;
	}

	/// <summary>Hands the player's answer to the handlers.</summary>
	public void SendResult(MessageBoxResult result)
	{
		if (OnResultHandler != null)
			OnResultHandler(result);
	}
}
