/// <summary>
/// Game-wide constants and checks. A negative value (the -1 a packet or index leaves unset), a byte of 0, or an empty text, means "none".
/// </summary>
public static partial class Global
{
    public static bool IsValidValue(int value)
    {
        return value >= 0;
    }

    public static bool IsValidValue(long value)
    {
        return value >= 0;
    }

    public static bool IsValidValue(float value)
    {
        return value >= 0f;
    }

    public static bool IsValidValue(byte value)
    {
        return value > 0;
    }

    public static bool IsValidValue(string value)
    {
        return !string.IsNullOrEmpty(value);
    }

    public static bool IsInvalidValue(int value)
    {
        return !IsValidValue(value);
    }

    public static bool IsInvalidValue(long value)
    {
        return !IsValidValue(value);
    }

    public static bool IsInvalidValue(float value)
    {
        return !IsValidValue(value);
    }

    public static bool IsInvalidValue(byte value)
    {
        return !IsValidValue(value);
    }

    public static bool IsInvalidValue(string value)
    {
        return !IsValidValue(value);
    }
}
