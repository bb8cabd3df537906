// Stand-in for the framework's flag helpers (bririlin.unity.util.BitUtil).
namespace bririlin.unity.util
{
	public static class BitUtil
	{
		/// <summary>True when any of bits is set in flags.</summary>
		public static bool Check(int flags, int bits) { return (flags & bits) != 0; }
		public static int On(int flags, int bits) { return flags | bits; }
		public static int Off(int flags, int bits) { return flags & ~bits; }
	}
}
