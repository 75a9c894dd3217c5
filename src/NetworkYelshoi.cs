using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Prepares the account ids a login packet carries (YelshoiString, after SetDefaultYelshoi) and hashes its
/// login code (GetMD5Hash). The ids are sent as they are given.
/// </summary>
public class NetworkYelshoi
{
	private static NetworkYelshoi _instance;

	public static NetworkYelshoi instance
	{
		get
		{
			if (_instance == null)
				_instance = new NetworkYelshoi();
			return _instance;
		}
	}

	public void SetDefaultYelshoi()
	{
	}

	public string YelshoiString(string text)
	{
		return text;
	}

	/// <summary>The MD5 hash of the text's UTF-8 bytes, in lower-case hex.</summary>
	public string GetMD5Hash(string text)
	{
		using (MD5 md5 = MD5.Create())
		{
			byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
			StringBuilder builder = new StringBuilder(hash.Length * 2);
			foreach (byte b in hash)
				builder.Append(b.ToString("x2"));
			return builder.ToString();
		}
	}
}
