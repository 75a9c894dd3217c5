using System;

/// <summary>
/// Conversions of the hexadecimal codes that the tables and the server use for ids.
/// </summary>
public static partial class DataFunc
{
    public static int ConvertHexU32(string hex)
    {
        return (int)Convert.ToUInt32(hex, 16);
    }

    public static long ConvertHexU64(string hex)
    {
        return (long)Convert.ToUInt64(hex, 16);
    }

    /// <summary>
    /// Reads the hex digits of a value as a decimal number: 0x1234 gives 1234.
    /// </summary>
    public static int ConverHexToDec(int value)
    {
        return int.Parse(value.ToString("X"));
    }
}
