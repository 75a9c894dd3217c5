/*
 * Unpacks a byte stream that starts with a small header. Three bytes are skipped, and the bitwise
 * complement of the fourth is a flag set: bit 2 turns on DES decryption and bit 8 turns on Deflate
 * inflation, which run in that order. Decryption reads an 8-byte IV and an 8-byte key from the
 * stream, and uses the executing assembly's public key token instead when every stored key byte is
 * zero. Both stages write into shared static MemoryStreams that are rewound rather than recreated,
 * so DecodeLocked runs the work under syncRoot. Decode repeats the call without the lock if the
 * locked call throws HostProtectionException.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using Ionic.Zlib;

internal class EncryptedResourceReader
{
	private static readonly object syncRoot;

	private static readonly int decryptCapacity;

	private static readonly int inflateCapacity;

	/// <summary>
	/// Shared output of the decryption stage. Each call rewinds it to position zero before writing,
	/// which is why callers go through the lock in DecodeLocked.
	/// </summary>
	private static readonly MemoryStream decryptBuffer;

	private static readonly MemoryStream inflateBuffer;

	static EncryptedResourceReader()
	{
		decryptBuffer = null;
		inflateBuffer = null;
		decryptCapacity = int.MaxValue;
		inflateCapacity = int.MinValue;
		decryptBuffer = new MemoryStream(0);
		inflateBuffer = new MemoryStream(0);
		syncRoot = new object();
	}

	/// <summary>
	/// Reads the 16 hex digits after "PublicKeyToken=" in the assembly's full name, also trying the
	/// lower-case spelling. It parses them as a 64-bit value, and reversing BitConverter's
	/// little-endian bytes keeps the text order, so "0123456789abcdef" gives bytes 01 23 … ef. It
	/// returns null when the token is absent, starts with n, or fails to parse.
	/// </summary>
	private static byte[] GetPublicKeyToken(Assembly assembly)
	{
		try
		{
			string fullName = assembly.FullName;
			int num = fullName.IndexOf("PublicKeyToken=");
			if (num < 0)
			{
				num = fullName.IndexOf("publickeytoken=");
			}
			byte[] bytes;
			if (num < 0)
			{
				bytes = null;
				return bytes;
			}
			// 15 is the length of "PublicKeyToken=", so num now points at the first hex digit.
			num += 15;
			if (fullName[num] == 'n' || fullName[num] == 'N')
			{
				bytes = null;
				return bytes;
			}
			string s = fullName.Substring(num, 16);
			long value = long.Parse(s, System.Globalization.NumberStyles.HexNumber);
			byte[] array = BitConverter.GetBytes(value);
			Array.Reverse(array);
			bytes = array;
			return bytes;
		}
		catch
		{
		}
		return null;
	}

	internal static byte[] DecodeLocked(Stream input)
	{
		byte[] result;
		lock (syncRoot)
		{
			result = DecodeCore(97L, input);
		}
		return result;
	}

	internal static byte[] Decode(long seed, Stream input)
	{
		byte[] result;
		try
		{
			result = DecodeLocked(input);
		}
		catch (HostProtectionException)
		{
			result = DecodeCore(97L, input);
		}
		return result;
	}

	internal static byte[] DecodeCore(long seed, Stream input)
	{
		Stream stream = input;
		MemoryStream memoryStream = null;
		for (int i = 1; i < 4; i++)
		{
			input.ReadByte();
		}
		// The fourth header byte is stored inverted. For example, a stored 0xF5 becomes 0xFF0A as
		// a ushort, and since bits 2 and 8 are both set, both stages run.
		ushort num = (ushort)input.ReadByte();
		num = (ushort)(~num);
		if ((num & 2) != 0)
		{
			DESCryptoServiceProvider dESCryptoServiceProvider = new DESCryptoServiceProvider();
			byte[] array = new byte[8];
			input.Read(array, 0, 8);
			dESCryptoServiceProvider.IV = array;
			byte[] array2 = new byte[8];
			input.Read(array2, 0, 8);
			bool flag = true;
			byte[] array3 = array2;
			foreach (byte b in array3)
			{
				if (b != 0)
				{
					flag = false;
					break;
				}
			}
			if (flag)
			{
				array2 = GetPublicKeyToken(Assembly.GetExecutingAssembly());
			}
			dESCryptoServiceProvider.Key = array2;
			if (decryptBuffer == null)
			{
				if (decryptCapacity == int.MaxValue)
				{
					decryptBuffer.Capacity = (int)input.Length;
				}
				else
				{
					decryptBuffer.Capacity = decryptCapacity;
				}
			}
			decryptBuffer.Position = 0L;
			ICryptoTransform cryptoTransform = dESCryptoServiceProvider.CreateDecryptor();
			int inputBlockSize = cryptoTransform.InputBlockSize;
			byte[] array4 = new byte[cryptoTransform.OutputBlockSize];
			byte[] inputBuffer = new byte[cryptoTransform.InputBlockSize];
			int num2 = (int)input.Position;
			// Whole blocks go through TransformBlock while more than one block remains, and the
			// last block goes to TransformFinalBlock, which removes padding. With 24 ciphertext
			// bytes and 8-byte blocks, two blocks pass through the loop and the final 8 go to
			// TransformFinalBlock.
			while (num2 + inputBlockSize < input.Length)
			{
				input.Read(inputBuffer, 0, inputBlockSize);
				int count = cryptoTransform.TransformBlock(inputBuffer, 0, inputBlockSize, array4, 0);
				decryptBuffer.Write(array4, 0, count);
				num2 += inputBlockSize;
			}
			input.Read(inputBuffer, 0, (int)(input.Length - num2));
			byte[] array5 = cryptoTransform.TransformFinalBlock(inputBuffer, 0, (int)(input.Length - num2));
			decryptBuffer.Write(array5, 0, array5.Length);
			// When decryption ran, the inflation stage reads from the decrypted buffer instead of
			// the raw input.
			stream = decryptBuffer;
			stream.Position = 0L;
			memoryStream = decryptBuffer;
		}
		if ((num & 8) != 0)
		{
			if (inflateBuffer == null)
			{
				if (inflateCapacity == int.MinValue)
				{
					inflateBuffer.Capacity = (int)stream.Length * 2;
				}
				else
				{
					inflateBuffer.Capacity = inflateCapacity;
				}
			}
			inflateBuffer.Position = 0L;
			DeflateStream deflateStream = new DeflateStream(stream, CompressionMode.Decompress);
			int num3 = 1000;
			byte[] array6 = new byte[num3];
			int num4;
			// Copies inflated data in 1000-byte chunks and stops at the first read that returns
			// fewer than 1000 bytes.
			do
			{
				num4 = deflateStream.Read(array6, 0, num3);
				if (num4 > 0)
				{
					inflateBuffer.Write(array6, 0, num4);
				}
			}
			while (num4 >= num3);
			memoryStream = inflateBuffer;
		}
		// memoryStream holds the output of the last stage that ran, so inflated output takes
		// precedence over decrypted output.
		if (memoryStream != null)
		{
			return memoryStream.ToArray();
		}
		// When neither flag is set, everything after the four header bytes is returned as read.
		byte[] array7 = new byte[input.Length - input.Position];
		input.Read(array7, 0, array7.Length);
		return array7;
	}
}
