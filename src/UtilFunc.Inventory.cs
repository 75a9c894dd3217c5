using System;

public static partial class UtilFunc
{
	/// <summary>
	/// How many values an enum type names.
	/// </summary>
	public static int GetEnumCount(Type enumType)
	{
		return Enum.GetValues(enumType).Length;
	}
}
