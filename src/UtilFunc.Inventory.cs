/*
 * Counts the values Enum.GetValues returns for an enum type.
 */
using System;

public static partial class UtilFunc
{
	public static int GetEnumCount(Type enumType)
	{
		return Enum.GetValues(enumType).Length;
	}
}
