// Stand-in for the framework's sprite animation (bririlin.unity.ui.Seb): a blank placeholder with an
// id, a frame size and a frame count; Frame() steps its current frame, drawing shows nothing.
namespace bririlin.unity.ui
{
	public class Seb
	{
		private int id_;
		private int width_;
		private int height_;
		private int frames_;
		private int frame_;

		public Seb(int id, int width, int height, int frames)
		{
			id_ = id; width_ = width; height_ = height; frames_ = frames < 1 ? 1 : frames;
		}

		public int GetId() { return id_; }
		public int GetWidth() { return width_; }
		public int GetHeight() { return height_; }
		/// <summary>Advances the animation one tick, looping.</summary>
		public void Frame() { frame_ = (frame_ + 1) % frames_; }

		// A blank sprite: drawing a frame (-1: the current one) shows nothing.
		public void Draw(Graphics g, float x, float y, Image[] imgs, int frame) { }
		public void DrawFrame(Graphics g, float x, float y, Image[] imgs, int frame, int k) { }
	}
}
