using UnityEngine;

/// <summary>
/// Reports errors worth the developers' attention (a reply that could not be read, a billing
/// failure) to the exception server.
/// </summary>
public class LogReporter : MonoBehaviour
{
	private static LogReporter _instance;

	public static LogReporter instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<LogReporter>();
			}
			return _instance;
		}
	}

	protected void Awake()
	{
		_instance = this;
	}

	protected void OnDestroy()
	{
		if (_instance == this)
		{
			_instance = null;
		}
	}

	public void SendLogToServer(string title, string message, LogType logType)
	{
		string log = string.Format("[{0}] {1} : {2}", logType, title, message);
		NetworkManager.instance.SendLogExceptionErrors(log);
	}
}
