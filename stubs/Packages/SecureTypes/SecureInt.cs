// Stand-in for the anti-cheat SecureInt value type (unidentified vendor package): an int kept XOR-masked
// with a per-value key, read and written through implicit conversions.
using System;

public struct SecureInt
{
	private int key;
	private int masked;

	public SecureInt(int value)
	{
		key = Environment.TickCount | 1;
		masked = value ^ key;
	}

	public static implicit operator SecureInt(int value)
	{
		return new SecureInt(value);
	}

	public static implicit operator int(SecureInt value)
	{
		return value.masked ^ value.key;
	}

	public override string ToString()
	{
		return ((int)this).ToString();
	}
}
