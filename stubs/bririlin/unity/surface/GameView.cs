// Stand-in for the framework's game view (bririlin.unity.surface.GameView), the base of the game's
// surface.GameView: the touch areas the forms register while they draw a frame, and the hand-off of
// a touched area to the top form.
// A touch value is field | payload: field = the high 16 bits, payload = the low 16 bits, signed.
// A value below 0x10000, or 0x10000 | code, presses the DoJa key of that code for the next frame.
// A tap on a row or button (the select field 0x20000), or on a slot of a grid (the field 0x100000,
// page*100+index: the staff manager's slots, "タッチで配置できます"), also decides it; on a list row
// (flag 16, any field) only a tap on the row already selected decides.
using System.Collections.Generic;
using bririlin.unity.form;
using bririlin.unity.ui;

namespace bririlin.unity.surface
{
	public class GameView
	{
		public const int SELECT_FIELD = 0x20000;
		public const int FLAG_LIST = 16;
		public const int SLOT_FIELD = 0x100000;

		private static List<TouchComponent> touches_ = new List<TouchComponent>();

		// The whole screen; an area with no value is the decide key (SELECT).
		public static void AddTouch(int id) { AddTouch(id, Canvas.CODE_SELECT, null); }
		public static void AddTouch(int id, TouchOption opt) { AddTouch(id, Canvas.CODE_SELECT, opt); }
		public static void AddTouch(int id, int value, TouchOption opt) { Add(id, 0, 0, 0, 0, value, opt); }

		// A rectangle at (x, y) from g's origin.
		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int value) { AddTouch(g, id, x, y, w, h, value, null); }
		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int value, TouchOption opt)
		{
			Add(id, g.GetOriginX() + x, g.GetOriginY() + y, w, h, value, opt);
		}

		// The box of a sprite frame drawn at (x, y).
		public static void AddTouch(Graphics g, int id, int x, int y, Seb seb, int frame, int value) { AddTouch(g, id, x, y, seb, frame, value, null); }
		public static void AddTouch(Graphics g, int id, int x, int y, Seb seb, int frame, int value, TouchOption opt)
		{
			AddTouch(g, id, x, y, seb.GetWidth(), seb.GetHeight(), value, opt);
		}

		static void Add(int id, int x, int y, int w, int h, int value, TouchOption opt)
		{
			touches_.Add(new TouchComponent { id = id, value = value, paintX = x, paintY = y, w = w, h = h, option = opt });
		}

		/// <summary>The touch areas of the frame, in the order they were added.</summary>
		public static List<TouchComponent> GetTouches() { return touches_; }

		public static void ClearTouches() { touches_.Clear(); }

		/// <summary>The frame's area of that id and value, or null.</summary>
		public TouchComponent GetComponent(int id, int value)
		{
			return touches_.Find(c => c.id == id && c.value == value);
		}

		/// <summary>Touches the area at its centre: the top form gets a press and a release event;
		/// unless one returns false, it gets the area's value, then each extend value. A drag area's
		/// payload is where the centre lies on the drag (min..max).</summary>
		public static void Touch(TouchComponent c)
		{
			FormBase f = FormManager.GetInstance().GetTopForm();
			if (f == null) return;
			if (!f.OnTouchEvent(new TouchEvent(c, TouchEvent.PRESS))) return;
			if (!f.OnTouchEvent(new TouchEvent(c, TouchEvent.RELEASE))) return;
			int v = c.value;
			int[] d = c.option == null ? null : c.option.drag_;
			if (d != null && d[2] > 0)
			{
				int at = c.paintX + c.w / 2 - d[0];
				v = (v & unchecked((int)0xFFFF0000)) | ((d[5] + (d[4] - d[5]) * at / d[2]) & 0xFFFF);
			}
			int field = v & unchecked((int)0xFFFF0000);
			bool list = c.option != null && (c.option.flags_ & FLAG_LIST) != 0;
			bool again = field != 0 && f.GetTouchValue(field, 0) == (short)(v & 0xFFFF);
			Hand(f, v);
			if (v >= 0x20000 && (list ? again : field == SELECT_FIELD || field == SLOT_FIELD))
			{
				Canvas.GetInstance().Press(1 << Canvas.CODE_SELECT);
			}
			if (c.option != null)
			{
				foreach (int e in c.option.extend_) Hand(f, e);
			}
		}

		static void Hand(FormBase f, int v)
		{
			if (v >= 0 && v < 0x20000)
			{
				Canvas.GetInstance().Press(1 << (v & 0xFFFF));
			}
			else
			{
				f.SetTouchValue(v & unchecked((int)0xFFFF0000), (short)(v & 0xFFFF));
			}
		}
	}
}
