using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Helpers of the network code: files on the device, flags, and the clocks. Offsets of time zones are in
/// minutes east of UTC.
/// </summary>
public static partial class UtilFunc
{
    public static bool DoesFileExist(string path, bool isPersistentPath)
    {
        if (string.IsNullOrEmpty(path))
            return false;
        return File.Exists(isPersistentPath ? Path.Combine(Application.persistentDataPath, path) : path);
    }

    public static bool HasFlag<T>(T value, T flag) where T : Enum
    {
        return value.HasFlag(flag);
    }

    public static DateTime GetUtcNow()
    {
        return DateTime.UtcNow;
    }

    public static int GetUtcOffset()
    {
        return (int)Math.Round(TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes);
    }

    /// <summary>An offset as text: "UTC+09:00", "UTC-03:30", "UTC+00:00".</summary>
    public static string GetUtcOffsetString(int offsetMinutes)
    {
        int minutes = Math.Abs(offsetMinutes);
        return string.Format("UTC{0}{1:00}:{2:00}", offsetMinutes < 0 ? "-" : "+", minutes / 60, minutes % 60);
    }

    private static DateTime _userLoginLocalTime = DateTime.MinValue;
    private static int? _gameTimeZoneOffset;

    /// <summary>
    /// The lord's local time the server gave at login (MinValue before). Setting it also notes the universal
    /// time of that moment (userLoginUniversalTime), and the game's time zone is read from the two again.
    /// </summary>
    public static DateTime userLoginLocalTime
    {
        get { return _userLoginLocalTime; }
        set
        {
            _userLoginLocalTime = value;
            userLoginUniversalTime = GetUtcNow();
            _gameTimeZoneOffset = null;
        }
    }

    public static DateTime userLoginUniversalTime { get; private set; } = DateTime.MinValue;

    /// <summary>
    /// The game's time zone: the one the lord changed to (SetGameTimeZoneOffset); else how far the login's
    /// local time was from the universal time, to the nearest quarter hour; else the device's.
    /// </summary>
    public static int GetGameTimeZoneOffset()
    {
        if (_gameTimeZoneOffset.HasValue)
            return _gameTimeZoneOffset.Value;
        if (_userLoginLocalTime == DateTime.MinValue)
            return GetUtcOffset();
        double minutes = (_userLoginLocalTime - userLoginUniversalTime).TotalMinutes;
        return (int)Math.Round(minutes / 15d) * 15;
    }

    public static void SetGameTimeZoneOffset(int offsetMinutes)
    {
        _gameTimeZoneOffset = offsetMinutes;
    }

    /// <summary>The text encrypted with AES (CBC) under the key and IV given as UTF-8 bytes, in base64.</summary>
    public static string EncryptString(string text, string key, string iv)
    {
        using (var aes = System.Security.Cryptography.Aes.Create())
        {
            aes.Key = System.Text.Encoding.UTF8.GetBytes(key);
            aes.IV = System.Text.Encoding.UTF8.GetBytes(iv);
            byte[] plain = System.Text.Encoding.UTF8.GetBytes(text);
            using (var encryptor = aes.CreateEncryptor())
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
        }
    }
}
