// Stand-in for the framework's text box (bririlin.unity.ui.TextLayout): it lays a marked-up text out
// in lines (<br> breaks a line, a line wider than the box wraps), shows it a few characters a frame
// (the typing effect) and draws the visible lines through Graphics, which records them.
// Markup: <br> line break, <co=RRGGBB>..</co> colour (dropped: nothing is painted), <po=..> place of
// the text in the box (c: centred, m: in the middle).
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace bririlin.unity.ui
{
	public class TextLayout
	{
		private float width_;
		private float height_;
		private int speed_;
		private int color_;
		private int lineSpace_;
		private int fontSize_;
		private int anchor_;
		private string text_;
		private float shown_;

		public TextLayout() { Init(); }

		public TextLayout(bool b1, bool b2) : this() { }

		/// <summary>Back to an empty box with the default settings.</summary>
		public void Init()
		{
			width_ = 0;
			height_ = 0;
			speed_ = 0;
			color_ = 0;
			lineSpace_ = 0;
			fontSize_ = 12;
			anchor_ = Graphics.LEFT | Graphics.TOP;
			text_ = null;
			shown_ = 0;
		}

		public void SetSize(float w, float h) { width_ = w; height_ = h; }
		/// <summary>The typing speed: thousandths of a character shown a frame; 0 shows all at once.</summary>
		public void SetSpeed(int speed) { speed_ = speed; }
		public void SetColor(int color) { color_ = color; }
		public void SetLineSpace(int space) { lineSpace_ = space; }
		public void SetFontSize(int size) { fontSize_ = size; }
		public void SetAnchor(int anchor) { anchor_ = anchor; }

		/// <summary>Sets the text; typing starts from its first character.</summary>
		public void SetText(string text)
		{
			text_ = text;
			shown_ = 0;
			Match m = Regex.Match(text ?? "", "<po=([a-z]*)>");
			if (m.Success)
			{
				if (m.Groups[1].Value.Contains("c")) anchor_ = anchor_ & ~(Graphics.LEFT | Graphics.RIGHT) | Graphics.HCENTER;
				if (m.Groups[1].Value.Contains("m")) anchor_ = anchor_ & ~Graphics.TOP | Graphics.VCENTER;
			}
		}

		/// <summary>Shows the whole text at once.</summary>
		public void Flush() { shown_ = Length(); }

		/// <summary>One frame of the typing effect.</summary>
		public void Frame()
		{
			shown_ = speed_ <= 0 ? Length() : System.Math.Min(Length(), shown_ + speed_ / 1000f);
		}

		public bool IsEnd() { return shown_ >= Length(); }

		/// <summary>The height of all lines: each the font size, a line space between two.</summary>
		public int GetHeight()
		{
			int n = Lines().Count;
			return n == 0 ? 0 : n * (fontSize_ + lineSpace_) - lineSpace_;
		}

		public void Draw(Graphics g, float x, float y) { Draw(g, (int)x, (int)y, 0); }

		/// <summary>Draws the shown characters with the box's top-left at (x, y), scrolled up by
		/// scrollY; only lines wholly inside the box's height are drawn.</summary>
		public void Draw(Graphics g, int x, int y, int scrollY)
		{
			Font f = g.GetFont(null);
			int size = f.GetSize();
			f.SetSize(fontSize_, true);
			List<string> lines = Lines();
			int left = (int)shown_;
			int top = y - scrollY;
			if ((anchor_ & Graphics.VCENTER) != 0) top += ((int)height_ - GetHeight()) / 2;
			int h = Graphics.LEFT;
			int lx = x;
			if ((anchor_ & Graphics.HCENTER) != 0) { h = Graphics.HCENTER; lx = x + (int)width_ / 2; }
			else if ((anchor_ & Graphics.RIGHT) != 0) { h = Graphics.RIGHT; lx = x + (int)width_; }
			for (int i = 0; i < lines.Count && left > 0; i++)
			{
				string s = lines[i].Length > left ? lines[i].Substring(0, left) : lines[i];
				left -= lines[i].Length;
				int ly = i * (fontSize_ + lineSpace_) - scrollY;
				if (height_ > 0 && (ly < 0 || ly + fontSize_ > height_)) continue;
				g.SetColor(color_);
				g.DrawString(s, lx, top + i * (fontSize_ + lineSpace_), h | Graphics.TOP);
			}
			f.SetSize(size, true);
		}

		/// <summary>Draws text at once in a w x h box at (x, y) in the current font.</summary>
		public static void Draw(Graphics g, string text, int x, int y, int w, int h, int color, int lineSpace, int anchor)
		{
			TextLayout t = new TextLayout();
			t.SetSize(w, h);
			t.SetColor(color);
			t.SetLineSpace(lineSpace);
			t.SetAnchor(anchor);
			t.SetFontSize(g.GetFont(null).GetSize());
			t.SetText(text);
			t.Flush();
			t.Draw(g, x, y, 0);
		}

		/// <summary>The text without markup, &lt;br&gt; turned into '\n'.</summary>
		public static string Plain(string s)
		{
			if (s == null) return "";
			s = s.Replace("<br>", "\n");
			return Regex.Replace(s, "</?co[^>]*>|<po=[^>]*>", "");
		}

		int Length()
		{
			int n = 0;
			foreach (string l in Lines()) n += l.Length;
			return n;
		}

		// The lines of the text: broken at <br>, and where a line grows wider than the box, at its
		// last space (or at the character, when it has none).
		List<string> Lines()
		{
			List<string> lines = new List<string>();
			if (text_ == null) return lines;
			Font f = new Font();
			f.SetSize(fontSize_, true);
			foreach (string para in Plain(text_).Split('\n'))
			{
				string line = "";
				foreach (char c in para)
				{
					if (width_ > 0 && line.Length > 0 && f.StringWidthF(line + c) > width_)
					{
						int sp = c == ' ' ? -1 : line.LastIndexOf(' ');
						if (sp > 0)
						{
							lines.Add(line.Substring(0, sp));
							line = line.Substring(sp + 1);
						}
						else
						{
							lines.Add(line);
							line = "";
						}
						if (c == ' ' && line.Length == 0) continue;
					}
					line += c;
				}
				lines.Add(line);
			}
			return lines;
		}
	}
}
