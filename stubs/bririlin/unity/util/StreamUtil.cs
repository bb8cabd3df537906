// Stand-in for the framework's stream helpers (bririlin.unity.util.StreamUtil): big-endian reads and
// writes as Java's DataInputStream / DataOutputStream do; a string is a 2-byte length and UTF-8.
using System.IO;
using java.io;

namespace bririlin.unity.util
{
	public static class StreamUtil
	{
		public static void WriteBoolean(OutputStream os, bool v) { os.Write(v ? 1 : 0); }
		public static void WriteShort(OutputStream os, short v) { WriteBytes(os, v, 2); }
		public static void WriteInt(OutputStream os, int v) { WriteBytes(os, v, 4); }
		public static void WriteLong(OutputStream os, long v) { WriteBytes(os, v, 8); }

		public static void WriteString(OutputStream os, string v)
		{
			byte[] b = System.Text.Encoding.UTF8.GetBytes(v);
			WriteShort(os, (short)b.Length);
			foreach (byte x in b) os.Write(x);
		}

		public static bool ReadBoolean(InputStream s) { return ReadByte(s) != 0; }
		public static short ReadShort(InputStream s) { return (short)ReadBytes(s, 2); }
		public static int ReadInt(InputStream s) { return (int)ReadBytes(s, 4); }
		public static long ReadLong(InputStream s) { return ReadBytes(s, 8); }

		public static string ReadString(InputStream s)
		{
			byte[] b = new byte[(ushort)ReadShort(s)];
			for (int i = 0; i < b.Length; i++) b[i] = (byte)ReadByte(s);
			return System.Text.Encoding.UTF8.GetString(b);
		}

		static void WriteBytes(OutputStream os, long v, int n)
		{
			for (int i = n - 1; i >= 0; i--) os.Write((int)(v >> (i * 8)));
		}

		static long ReadBytes(InputStream s, int n)
		{
			long v = 0;
			for (int i = 0; i < n; i++) v = (v << 8) | (uint)ReadByte(s);
			return v;
		}

		// One byte; the end of the stream throws, as Java's EOFException.
		static int ReadByte(InputStream s)
		{
			int b = s.Read();
			if (b < 0) throw new EndOfStreamException();
			return b;
		}
	}
}
