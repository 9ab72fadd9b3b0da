// Stand-in for the anti-cheat SecureFloat value type (unidentified vendor package): a float kept XOR-masked
// (on its bits) with a per-value key, read and written through implicit conversions.
using System;

public struct SecureFloat
{
	private int key;
	private int masked;

	public SecureFloat(float value)
	{
		key = Environment.TickCount | 1;
		masked = BitConverter.SingleToInt32Bits(value) ^ key;
	}

	public static implicit operator SecureFloat(float value)
	{
		return new SecureFloat(value);
	}

	public static implicit operator float(SecureFloat value)
	{
		return BitConverter.Int32BitsToSingle(value.masked ^ value.key);
	}
}
