/// <summary>
/// Tells the player something in a message box with an OK button: a client message (text or ClientMessage),
/// a tip, or a server error (AlarmManager.Server.cs). The handler, if any, gets the answer.
/// </summary>
public partial class AlarmManager
{
	private static AlarmManager _instance;

	public static AlarmManager instance
	{
		get { return _instance ?? (_instance = new AlarmManager()); }
	}

	public void AlarmClientMessage(string message, MessageBoxData.DelegateResultHanlder resultHandler = null, bool isDevelopeMessage = false)
	{
		Show(message, null, resultHandler, isDevelopeMessage);
	}

	public void AlarmClientMessage(ClientMessage message, MessageBoxData.DelegateResultHanlder resultHandler = null, bool isDevelopeMessage = false)
	{
		Show(StringTableManager.GetString(message), null, resultHandler, isDevelopeMessage);
	}

	public void AlarmTipMessage(string message)
	{
		Show(message, null, null, false);
	}

	private void Show(string message, string title, MessageBoxData.DelegateResultHanlder resultHandler, bool isDevelopeMessage)
	{
		MessageBoxData data = new MessageBoxData();
		data.messageText = message;
		data.titleMessage = title;
		data.messageBoxButtonType = MessageBoxShowType.OK;
		data.isDevelopeMessage = isDevelopeMessage;
		if (resultHandler != null)
			data.OnResultHandler += resultHandler;

		MessageBoxManager manager = MessageBoxManager.instance;
		if (manager == null)
		{
			UnityEngine.Debug.LogWarning("No message box to show: " + message);
			return;
		}
		manager.RequestOpen(ref data);
	}
}
