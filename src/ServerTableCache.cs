using System.Collections.Generic;

/// <summary>
/// The tables the server sends with the shop list (GET_SHOP_LIST): their rows, and their copy on the device.
/// Each language keeps its own copy: the rows carry their texts.
/// </summary>
public static class ServerTableCache
{
	public static T[] NonNullRows<T>(List<T> rows) where T : class
	{
		List<T> data = new List<T>();
		if (rows != null)
		{
			foreach (T row in rows)
			{
				if (row != null)
				{
					data.Add(row);
				}
			}
		}
		return data.ToArray();
	}

	public static void Save<T>(string tableName, T[] rows)
	{
		ES2.Save(UtilFunc.JsonSerialize(rows), FileName(tableName));
	}

	public static T[] Load<T>(string tableName)
	{
		string fileName = FileName(tableName);
		if (ES2.Exists(fileName) == false)
		{
			return null;
		}
		return UtilFunc.JsonDeserialize<T[]>(ES2.Load<string>(fileName));
	}

	private static string FileName(string tableName)
	{
		return string.Format("{0}{1}", tableName, GameConfig.instance.language.ToString());
	}
}
