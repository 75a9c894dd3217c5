using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts in the player's language (GameConfig.language), from the string table
/// Resources/StringTable/&lt;Language&gt;.json: one JSON object whose keys are "&lt;Enum&gt;.&lt;Name&gt;" for
/// the texts the code names by an enum value (e.g. "UIText.OK", "ClientMessage.ConfirmLogout") and the
/// decimal number for the texts found by number (coupon, event and set texts named by the data). A key
/// with no row gives the enum value's name; a number with no row gives "§" and the number.
/// </summary>
public class StringTableManager
{
	private static StringTableManager _instance;

	private static StringTableManager instance
	{
		get { return _instance ?? (_instance = new StringTableManager()); }
	}

	public const string TableFolder = "StringTable/";
	public const string MissingMark = "§";

	private readonly LanguageStringTable table = new LanguageStringTable(TableFolder);

	private Dictionary<string, string> Rows
	{
		get { return table.rows; }
	}

	public static string KeyOf(Enum key)
	{
		return key.GetType().Name + "." + key;
	}

	public static string GetString(Enum key)
	{
		string text;
		if (instance.Rows.TryGetValue(KeyOf(key), out text))
			return text;
		return key.ToString();
	}

	public static string GetGuildText(GuildText key)
	{
		return GetString(key);
	}

	public static string GetStringAtValue(int value)
	{
		string text;
		if (instance.Rows.TryGetValue(value.ToString(), out text))
			return text;
		return MissingMark + value;
	}

	/// <summary>The first row whose field (0 the number, 1 the text) has the value, or null.</summary>
	public static StringTable GetDataWithValue(int fieldNo, object value)
	{
		foreach (KeyValuePair<string, string> each in instance.Rows)
		{
			int id;
			if (!int.TryParse(each.Key, out id))
				continue;
			StringTable row = new StringTable { id = id, text = each.Value };
			object field = row.GetValueAtIndex(fieldNo);
			if (field != null && field.ToString() == value.ToString())
				return row;
		}
		return null;
	}

	/// <summary>The name of the kind of skill in the slot (row "SkillIndex.&lt;index&gt;").</summary>
	public static string GetStringBySkillIndex(int skillIndex)
	{
		string key = "SkillIndex." + skillIndex;
		string text;
		if (instance.Rows.TryGetValue(key, out text))
			return text;
		return key;
	}
}

/// <summary>
/// The rows of the string table Resources/&lt;folder&gt;&lt;language&gt;.json in the player's language, loaded
/// again when the language changes; empty when there is no table.
/// </summary>
public class LanguageStringTable
{
	private readonly string folder;
	private VALRITOLanguage loadedLanguage = VALRITOLanguage.None;
	private Dictionary<string, string> loadedRows;

	public LanguageStringTable(string folder)
	{
		this.folder = folder;
	}

	public Dictionary<string, string> rows
	{
		get
		{
			VALRITOLanguage language = GameConfig.instance.language;
			if (loadedRows == null || loadedLanguage != language)
			{
				loadedRows = Load(language);
				loadedLanguage = language;
			}
			return loadedRows;
		}
	}

	private Dictionary<string, string> Load(VALRITOLanguage language)
	{
		TextAsset asset = Resources.Load<TextAsset>(folder + language);
		if (asset == null)
		{
			Debug.LogWarning("No string table Resources/" + folder + language);
			return new Dictionary<string, string>();
		}
		return UtilFunc.JsonDeserialize<Dictionary<string, string>>(asset.text) ?? new Dictionary<string, string>();
	}
}
