/*
 * Supplies key and IV strings. They are either fixed values read at set offsets from
 * EncryptedStringTable, or per-session values that GenerateYelshoi derives from a user id and a
 * challenge. It also passes a user id and a cookie seed to an Android Java client object. The
 * non-default branches of GetNetworkCryptKey and GetNetworkCryptIV hold the derived values only
 * after GenerateYelshoi has run; until then the static fields are null.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;

public sealed class SecureDataManager
{
	static string _networkCryptKey;
	static string _networkCryptIV;

	public static string xigncodeCookie { get; set; }
	public static string xigncodeCookieSeed { get; set; }

	public static string GetCryptKey() { return EncryptedStringTable.GetString(1); }
	public static string GetCryptIV() { return EncryptedStringTable.GetString(66); }
	public static string GetIDKeyStart() { return EncryptedStringTable.GetString(99); }
	public static string GetIDKeyEnd() { return EncryptedStringTable.GetString(114); }

    public static string GetNetworkCryptKey(bool isDefault)
    {
		if (isDefault)
		{
			return EncryptedStringTable.GetString(129); 
		}
		else
		{
			return _networkCryptKey;
		}
    }

    public static string GetNetworkCryptIV(bool isDefault)
    {
		if (isDefault)
		{
			return EncryptedStringTable.GetString(194); 
		}
		else
		{
			return _networkCryptIV;
		}
    }
	
	/// <summary>
	/// Both values come from 32-character lowercase hex MD5 digests, with the two inputs joined in
	/// opposite orders. The key keeps all 32 characters and the IV keeps the first 16.
	/// </summary>
	public static void GenerateYelshoi(string userId, string challenge)
	{
		string challenge_1 = GetMD5(userId + challenge);
		_networkCryptKey = challenge_1.Substring(0, 32);

		string challenge_2 = GetMD5(challenge + userId);
		_networkCryptIV = challenge_2.Substring(0, 16);

	}

	static string GetMD5(string str)
	{
		StringBuilder hash = new StringBuilder();
		
		byte[] bytes = Encoding.UTF8.GetBytes(str);
		byte[] encryptBytes = new MD5CryptoServiceProvider().ComputeHash(bytes);

		// "x2" writes each of the 16 digest bytes as two hex digits, giving 32 characters.
		foreach (byte b in encryptBytes)
			hash.Append(b.ToString("x2").ToLower());

		return hash.ToString();
	}

	/// <summary>
	/// Fetches the Java client singleton through its static getInstance method, creating a new
	/// AndroidJavaClass wrapper on each call.
	/// </summary>
	static AndroidJavaObject GetXigncodeClient()
	{
		AndroidJavaClass xigncodeClientJava = new AndroidJavaClass("com.wellbia.xigncode.XigncodeClient");
        
        return xigncodeClientJava.CallStatic<AndroidJavaObject>("getInstance");
	}
	
	public static void SetUserId(string userId)
	{
		AndroidJavaObject xigncodeClient = GetXigncodeClient();
		
		xigncodeClient.Call("setUserInfo", new object[]{ userId });
	}

    /// <summary>
    /// Stores what the Java client's getCookie2 returns for the current cookie seed property, so
    /// the seed must be set before this call.
    /// </summary>
    public static void SaveXigncodeCookie2()
    {
		AndroidJavaObject xigncodeClient = GetXigncodeClient();
		
		xigncodeCookie = xigncodeClient.Call<string>("getCookie2", new object[]{ xigncodeCookieSeed });
    }
}
