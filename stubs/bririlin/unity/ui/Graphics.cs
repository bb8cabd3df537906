// Stand-in for the framework's renderer (bririlin.unity.ui.Graphics): it draws nothing, but keeps the
// colour, font, origin and clip as a renderer does and records each text drawn (DrawString,
// DrawStringBold, DrawString2) with its screen position, so the player can print the frame.
using System.Collections.Generic;

namespace bririlin.unity.ui
{
	/// <summary>A colour held as its packed ARGB int.</summary>
	public struct Color
	{
		private int argb_;
		public Color(int argb) { argb_ = argb; }
		public static implicit operator Color(int argb) { return new Color(argb); }
		public static implicit operator int(Color c) { return c.argb_; }
	}

	/// <summary>One text of the frame: its left-top screen position and the text.</summary>
	public class DrawnText
	{
		public int x;
		public int y;
		public string text;
		public DrawnText(int x, int y, string text) { this.x = x; this.y = y; this.text = text; }
	}

	public class Graphics
	{
		// Anchors of DrawString: left, h-centre, right; top, v-centre.
		public const int LEFT = 1;
		public const int HCENTER = 2;
		public const int RIGHT = 4;
		public const int TOP = 16;
		public const int VCENTER = 32;

		private List<DrawnText> texts_ = new List<DrawnText>();
		private List<int[]> clips_ = new List<int[]>();
		private int originX_;
		private int originY_;
		private Font font_ = new Font();

		/// <summary>Packs r, g, b and alpha (255 when left out) as 0xAARRGGBB.</summary>
		public static int GetColorOfRGB(int r, int g, int b) { return GetColorOfRGB(r, g, b, 255); }
		public static int GetColorOfRGB(int r, int g, int b, int a)
		{
			return (a & 0xFF) << 24 | (r & 0xFF) << 16 | (g & 0xFF) << 8 | (b & 0xFF);
		}

		/// <summary>Starts a new frame: no texts, no clip, origin 0.</summary>
		public void Reset()
		{
			texts_.Clear();
			clips_.Clear();
			originX_ = 0;
			originY_ = 0;
		}

		/// <summary>The texts drawn since Reset, top to bottom and left to right.</summary>
		public List<DrawnText> GetTexts()
		{
			List<DrawnText> l = new List<DrawnText>(texts_);
			l.Sort((a, b) => a.y != b.y ? a.y.CompareTo(b.y) : a.x.CompareTo(b.x));
			return l;
		}

		// Colours and modes change nothing on a screen that shows nothing.
		public void SetColor(int color) { }
		public void SetColor(int r, int g, int b) { }

		public Font GetFont(Font f = null) { return font_; }
		public void SetFont(Font f) { font_ = f; }

		public void SetOrigin(int x, int y) { originX_ = x; originY_ = y; }
		public int GetOriginX() { return originX_; }
		public int GetOriginY() { return originY_; }

		/// <summary>Sets the clip to the rectangle (relative to the origin), saving the one before.</summary>
		public void ClipRect(float x, float y, float w, float h) { ClipRect(x, y, w, h, false); }

		/// <summary>As ClipRect; with intersect the new clip is cut to the current one.</summary>
		public void ClipRect(float x, float y, float w, float h, bool intersect)
		{
			int[] c = { originX_ + (int)x, originY_ + (int)y, originX_ + (int)(x + w), originY_ + (int)(y + h) };
			if (intersect && clips_.Count > 0)
			{
				int[] p = clips_[clips_.Count - 1];
				c = new[] { System.Math.Max(c[0], p[0]), System.Math.Max(c[1], p[1]), System.Math.Min(c[2], p[2]), System.Math.Min(c[3], p[3]) };
			}
			clips_.Add(c);
		}

		/// <summary>Gives back the clip saved by the last ClipRect.</summary>
		public void PopClip()
		{
			if (clips_.Count > 0) clips_.RemoveAt(clips_.Count - 1);
		}

		public void SetRenderMode(int mode, int src, int dst) { }
		public void SetFlipMode(int mode) { }

		// Shapes and images draw nothing.
		public void FillRect(float x, float y, float w, float h) { }
		public void DrawRect(float x, float y, float w, float h) { }
		public void DrawLine(float x1, float y1, float x2, float y2) { }
		public void DrawLine(float x1, float y1, float x2, float y2, float width) { }
		public void DrawImage(Image img, float x, float y) { }
		public void DrawImage(Image img, float dx, float dy, float sx, float sy, float sw, float sh) { }
		public void DrawScaledImage(Image img, float dx, float dy, float dw, float dh, int sx, int sy, int sw, int sh) { }

		public void DrawString(string s, float x, float y) { DrawString(s, x, y, LEFT | TOP); }
		public void DrawString(long v, float x, float y, int anchor) { DrawString(v.ToString(), x, y, anchor); }

		/// <summary>Records s at (x, y) placed by the anchor (LEFT/HCENTER/RIGHT | TOP/VCENTER).</summary>
		public void DrawString(string s, float x, float y, int anchor)
		{
			if (s == null) return;
			int w = font_.StringWidth(s);
			if ((anchor & HCENTER) != 0) x -= w / 2;
			else if ((anchor & RIGHT) != 0) x -= w;
			if ((anchor & VCENTER) != 0) y -= font_.GetSize() / 2;
			Record(s, (int)x, (int)y);
		}

		public void DrawStringBold(string s, int x, int y, int color) { DrawString(s, x, y, LEFT | TOP); }

		public void DrawString2(string s, float x, float y) { DrawString2(s, x, y, LEFT | TOP); }

		/// <summary>DrawString for marked-up text: &lt;br&gt; breaks the line, other tags are dropped.</summary>
		public void DrawString2(string s, float x, float y, int anchor)
		{
			string[] lines = TextLayout.Plain(s).Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				DrawString(lines[i], x, y + i * (font_.GetSize() + 2), anchor);
			}
		}

		// Keeps a text whose box meets the clip, in screen coordinates.
		void Record(string s, int x, int y)
		{
			x += originX_;
			y += originY_;
			if (clips_.Count > 0)
			{
				int[] c = clips_[clips_.Count - 1];
				if (x >= c[2] || y >= c[3] || x + font_.StringWidth(s) <= c[0] || y + font_.GetSize() <= c[1]) return;
			}
			texts_.Add(new DrawnText(x, y, s));
		}
	}
}
