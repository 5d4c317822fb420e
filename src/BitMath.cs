/// <summary>
/// Single bits of an int flag set.
/// </summary>
public static class BitMath
{
	/// <summary>
	/// Bit 0 is the lowest.
	/// </summary>
	public static bool GetBit(int value, int bit)
	{
		return (value & (1 << bit)) != 0;
	}

	/// <summary>
	/// The value with the bit set or cleared.
	/// </summary>
	public static int SetBit(int value, int bit, bool set)
	{
		return set ? value | (1 << bit) : value & ~(1 << bit);
	}
}
