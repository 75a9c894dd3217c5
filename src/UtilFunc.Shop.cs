using System;
using System.Security.Cryptography;
using System.Text;

public static partial class UtilFunc
{
	/// <summary>
	/// A hash of the text that is the same in every run of the game (string.GetHashCode changes from run
	/// to run): the first four bytes of its MD5.
	/// </summary>
	public static int GetStableHashCode(string text)
	{
		return BitConverter.ToInt32(MD5.HashData(Encoding.UTF8.GetBytes(text ?? string.Empty)), 0);
	}
}
