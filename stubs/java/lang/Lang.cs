// Stand-in for the framework's java.lang port: the boxed int, String.valueOf, the null-safe string
// length and System.arraycopy.
namespace java.lang
{
	/// <summary>A boxed int; equal to another JInteger of the same value (Vector.IndexOf finds it).</summary>
	public class JInteger
	{
		public const int MAX_VALUE = int.MaxValue;

		private int value_;

		public JInteger(int value) { value_ = value; }

		public int IntValue() { return value_; }

		/// <summary>Parses a decimal int; throws FormatException on a bad text, as Java does.</summary>
		public static int ParseInt(string s) { return int.Parse(s.Trim(), global::System.Globalization.CultureInfo.InvariantCulture); }

		public override bool Equals(object o) { return o is JInteger && ((JInteger)o).value_ == value_; }
		public override int GetHashCode() { return value_; }
		public override string ToString() { return value_.ToString(); }
	}

	public static class JString
	{
		public static string ValueOf(long v) { return v.ToString(); }
	}

	public static class StringEx
	{
		/// <summary>The length of s; 0 for null.</summary>
		public static int Length(string s) { return s == null ? 0 : s.Length; }
	}

	public static class JSystem
	{
		public static void Arraycopy(global::System.Array src, int srcPos, global::System.Array dst, int dstPos, int length)
		{
			global::System.Array.Copy(src, srcPos, dst, dstPos, length);
		}
	}
}
