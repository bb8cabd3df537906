// Stand-in for the framework's image (bririlin.unity.ui.Image): a blank placeholder with a size.
namespace bririlin.unity.ui
{
	public class Image
	{
		private int width_;
		private int height_;

		public Image(int width, int height) { width_ = width; height_ = height; }

		public int GetWidth() { return width_; }
		public int GetHeight() { return height_; }
	}
}
