using System.Text;

/// <summary>
/// The text log of one battle calculation (the damage pipeline writes each step into it, so the
/// numbers behind a hit can be read back). The static forms take a log that may be null, for the
/// steps that run without one.
/// </summary>
public class GameLogObject
{
	private readonly StringBuilder _text = new StringBuilder();

	public void Log(string format, params object[] args)
	{
		LogAppend(format, args);
		_text.Append('\n');
	}

	public void LogAppend(string format, params object[] args)
	{
		_text.Append(args == null || args.Length == 0 ? format : string.Format(format, args));
	}

	public static void Log(GameLogObject log, string format, params object[] args)
	{
		if (log != null)
			log.Log(format, args);
	}

	public static void LogAppend(GameLogObject log, string format, params object[] args)
	{
		if (log != null)
			log.LogAppend(format, args);
	}

	public override string ToString()
	{
		return _text.ToString();
	}
}
