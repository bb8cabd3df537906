// Stand-in for the framework's java.io byte streams, with the file-backed kinds the saves use.
using System.IO;

namespace java.io
{
	public abstract class InputStream
	{
		/// <summary>The next byte 0..255, or -1 at the end.</summary>
		public abstract int Read();
		public virtual void Close() { }
	}

	public abstract class OutputStream
	{
		/// <summary>Writes the low 8 bits of b.</summary>
		public abstract void Write(int b);
		public virtual void Close() { }
	}

	public class FileInputStream : InputStream
	{
		private Stream s_;
		public FileInputStream(string path) { s_ = File.OpenRead(path); }
		public override int Read() { return s_.ReadByte(); }
		public override void Close() { s_.Dispose(); }
	}

	/// <summary>Writes a file anew, making its folder when missing.</summary>
	public class FileOutputStream : OutputStream
	{
		private Stream s_;
		public FileOutputStream(string path)
		{
			string dir = Path.GetDirectoryName(Path.GetFullPath(path));
			Directory.CreateDirectory(dir);
			s_ = File.Create(path);
		}
		public override void Write(int b) { s_.WriteByte((byte)b); }
		public override void Close() { s_.Dispose(); }
	}
}
