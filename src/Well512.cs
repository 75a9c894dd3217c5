/// <summary>The WELL512 pseudo-random generator, seeded from one number.</summary>
public class Well512
{
	private readonly uint[] state = new uint[16];
	private uint index;

	public Well512(int seed)
	{
		uint s = (uint)seed;
		for (uint i = 0; i < 16; i++)
		{
			state[i] = s;
			// Each following state word is built from the one before and its position, and uint
			// arithmetic wraps on overflow.
			s = 1812433253u * (s ^ (s >> 30)) + i + 1;
		}
	}

	public uint Next()
	{
		uint a = state[index];
		uint c = state[(index + 13) & 15];
		uint b = a ^ c ^ (a << 16) ^ (c << 15);
		c = state[(index + 9) & 15];
		c ^= c >> 11;
		a = state[index] = b ^ c;
		uint d = a ^ ((a << 5) & 0xDA442D24u);
		// Steps back one place modulo 16, so index 0 becomes 15; the word written there is the one
		// returned.
		index = (index + 15) & 15;
		a = state[index];
		state[index] = a ^ b ^ d ^ (a << 2) ^ (b << 18) ^ (c << 28);
		return state[index];
	}

	/// <summary>A value from minValue up to, not including, maxValue.</summary>
	public int Next(int minValue, int maxValue)
	{
		if (maxValue <= minValue)
			return minValue;
		// For example, Next(5, 8) has width 3, and a raw 10 gives 10 % 3 = 1, so the result is 6.
		return minValue + (int)(Next() % (uint)(maxValue - minValue));
	}
}
