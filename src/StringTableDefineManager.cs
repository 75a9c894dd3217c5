using System;
using System.Collections.Generic;

/// <summary>
/// The built-in texts, there before the game's tables (patch, sign-in): Resources/StringTableDefine/&lt;Language&gt;.json,
/// in the string table's format (see StringTableManager).
/// </summary>
public class StringTableDefineManager
{
	private static StringTableDefineManager _instance;

	private static StringTableDefineManager instance
	{
		get { return _instance ?? (_instance = new StringTableDefineManager()); }
	}

	public const string TableFolder = "StringTableDefine/";

	private readonly LanguageStringTable table = new LanguageStringTable(TableFolder);

	private Dictionary<string, string> Rows
	{
		get { return table.rows; }
	}

	public static string GetString(Enum key)
	{
		string text;
		if (instance.Rows.TryGetValue(StringTableManager.KeyOf(key), out text))
			return text;
		return key.ToString();
	}

	public static string GetStringAtValue(int value)
	{
		string text;
		if (instance.Rows.TryGetValue(value.ToString(), out text))
			return text;
		return StringTableManager.MissingMark + value;
	}
}
