/*
 * Loads a text asset from Resources, decodes it once through EncryptedResourceReader in the static
 * constructor, and serves UTF-16 strings from the resulting byte table by offset.
 */
using System.Text;
using UnityEngine;

internal class EncryptedStringTable
{
	internal static readonly byte[] data;

	static EncryptedStringTable()
	{
		if (data == null)
		{
			TextAsset textAsset = Resources.Load("DefineResources/Assembly") as TextAsset;
			System.IO.Stream stream = new System.IO.MemoryStream(textAsset.bytes);
			data = EncryptedResourceReader.Decode(97L, stream);
		}
	}

	/// <summary>
	/// Each entry starts with a big-endian length prefix. A clear high bit means one byte; bits 10
	/// mean two bytes with the top bit masked off; bits 11 mean four bytes with the top two bits
	/// masked. For example, 0x81 0x04 gives 0x104 = 260 bytes, which are decoded and interned.
	/// </summary>
	internal static string GetString(int offset)
	{
		int num;
		if ((data[offset] & 0x80) == 0)
		{
			num = data[offset];
			offset++;
		}
		else if ((data[offset] & 0x40) == 0)
		{
			num = (data[offset] & -129) << 8;
			num |= data[offset + 1];
			offset += 2;
		}
		else
		{
			num = (data[offset] & -193) << 24;
			num |= data[offset + 1] << 16;
			num |= data[offset + 2] << 8;
			num |= data[offset + 3];
			offset += 4;
		}
		// A zero length returns the empty string without decoding.
		if (num < 1)
		{
			return string.Empty;
		}
		string s = Encoding.Unicode.GetString(data, offset, num);
		return string.Intern(s);
	}
}
