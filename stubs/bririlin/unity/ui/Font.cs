// Stand-in for the framework's font (bririlin.unity.ui.Font): a size and the width of a text in it,
// a full-width character being as wide as the size and a half-width one half of it.
namespace bririlin.unity.ui
{
	public class Font
	{
		private int size_ = 12;

		public int GetSize() { return size_; }
		public void SetSize(int size, bool b) { size_ = size; }

		public int StringWidth(string s) { return (int)StringWidthF(s); }

		public float StringWidthF(string s)
		{
			float w = 0;
			foreach (char c in s)
			{
				w += (c < 0x100 || (c >= 0xFF61 && c <= 0xFF9F)) ? size_ / 2f : size_;
			}
			return w;
		}
	}
}
