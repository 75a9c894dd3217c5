/// <summary>
/// The server's refusals, shown to the player: the text of the reply's error code from the string table
/// (row "ErrorCodes.&lt;code&gt;"), with the given values put into it where it has places for them.
/// </summary>
public partial class AlarmManager
{
	public void AlarmServerMessage(string cmd, ResultPacket packet, MessageBoxData.DelegateResultHanlder resultHandler = null, bool isDevelopeMessage = false)
	{
		AlarmServerMessageWithParams(cmd, packet, resultHandler, isDevelopeMessage);
	}

	public void AlarmServerMessageWithParams(string cmd, ResultPacket packet, MessageBoxData.DelegateResultHanlder resultHandler, bool isDevelopeMessage, params object[] values)
	{
		AlarmServerMessage(cmd, packet.ERROR, resultHandler, isDevelopeMessage, values);
	}

	public void AlarmServerMessage(string cmd, ErrorCodes error)
	{
		AlarmServerMessage(cmd, error, null, false);
	}

	public void AlarmServerMessage(string cmd, ErrorCodes error, string value, MessageBoxData.DelegateResultHanlder resultHandler)
	{
		AlarmServerMessage(cmd, error, resultHandler, false, value);
	}

	/// <summary>Shows a message with the error's name and number after it (errors from outside the game server).</summary>
	public void AlarmServerMessage(string message, string errorName, int errorCode, bool isDevelopeMessage)
	{
		Show(string.Format("{0}\n({1} {2})", message, errorName, errorCode), null, null, isDevelopeMessage);
	}

	public void AlarmClientMessage(ErrorCodes error)
	{
		Show(StringTableManager.GetString(error), null, null, false);
	}

	private void AlarmServerMessage(string cmd, ErrorCodes error, MessageBoxData.DelegateResultHanlder resultHandler, bool isDevelopeMessage, params object[] values)
	{
		UnityEngine.Debug.Log("Server refused " + cmd + ": " + error);
		string text = StringTableManager.GetString(error);
		if (values != null && values.Length > 0)
		{
			try
			{
				text = string.Format(text, values);
			}
			catch (System.FormatException)
			{
			}
		}
		// A packet kept for resending goes out again once the player has read that the network was not there,
		// unless the handler resends it itself.
		if (resultHandler == null && error == ErrorCodes.ERROR_NOT_CONNECTED_NETWORK && NetworkManager.instance != null && NetworkManager.instance.IsResendPacket(cmd))
			resultHandler += result => NetworkManager.instance.TryResendPacket(cmd);
		Show(text, null, resultHandler, isDevelopeMessage);
	}
}
