// Stand-in for the framework's touch pieces (bririlin.unity.surface): the options of a touch area,
// the area itself (TouchComponent) and the event a form gets when it is touched.
using System.Collections.Generic;

namespace bririlin.unity.surface
{
	public class TouchOption
	{
		public int flags_;
		public int[] margin_;		// left, right, top, bottom
		public int[] drag_;			// x, y, w, h, max, min
		public List<int> extend_ = new List<int>();

		public static TouchOption Create() { return new TouchOption(); }
		public static TouchOption Create(int flags) { return new TouchOption { flags_ = flags }; }

		/// <summary>A drag over (x, y, w, h) giving min..max as the payload of the area's value.</summary>
		public static TouchOption Drag(int x, int y, int w, int h, int max, int min)
		{
			return new TouchOption { drag_ = new[] { x, y, w, h, max, min } };
		}

		public TouchOption Margin(int left, int right, int top, int bottom)
		{
			margin_ = new[] { left, right, top, bottom };
			return this;
		}

		/// <summary>One more value handed over with the area's own.</summary>
		public TouchOption ExtendValues(int v)
		{
			extend_.Add(v);
			return this;
		}

		public TouchOption Flag(int f)
		{
			flags_ |= f;
			return this;
		}
	}

	/// <summary>A touch area of the frame, in screen coordinates; w and h 0 is the whole screen.</summary>
	public class TouchComponent
	{
		public int id;
		public int value;
		public int paintX;
		public int paintY;
		public int w;
		public int h;
		public TouchOption option;
	}

	public class TouchEvent
	{
		public const int PRESS = 1;
		public const int RELEASE = 5;

		public TouchComponent component;
		public int type;

		public TouchEvent(TouchComponent c, int type) { component = c; this.type = type; }
	}
}
