// Stand-in for the framework's screen input (bririlin.unity.ui.Canvas): the state of the DoJa keys,
// fed by the player loop. A key of DoJa code c has the mask 1 << c. Press() holds keys for the next
// frame; Latch() at the start of a frame makes them this frame's state. A key is held one frame at a
// time, so each held key is a new press (pulse) and never gets to repeat.
using bririlin.unity.util;

namespace bririlin.unity.ui
{
	public class Canvas
	{
		// DoJa key codes.
		public const int CODE_LEFT = 16;
		public const int CODE_UP = 17;
		public const int CODE_RIGHT = 18;
		public const int CODE_DOWN = 19;
		public const int CODE_SELECT = 20;
		public const int CODE_SOFT1 = 21;
		public const int CODE_SOFT2 = 22;

		public const int KEY_LEFT = 1 << CODE_LEFT;
		public const int KEY_UP = 1 << CODE_UP;
		public const int KEY_RIGHT = 1 << CODE_RIGHT;
		public const int KEY_DOWN = 1 << CODE_DOWN;
		public const int KEY_SELECT = 1 << CODE_SELECT;
		public const int KEY_SOFT1 = 1 << CODE_SOFT1;
		public const int KEY_SOFT2 = 1 << CODE_SOFT2;
		/// <summary>The debug key S (number key 5).</summary>
		public const int KEY_S = 1 << 5;

		private static Canvas instance_ = new Canvas();

		private int next_;		// pressed for the next frame
		private int state_;		// held this frame
		private int pulse_;		// pressed this frame and not yet decided

		public static Canvas GetInstance() { return instance_; }

		/// <summary>Holds the keys of mask for the next frame.</summary>
		public void Press(int mask) { next_ |= mask; }

		/// <summary>Start of a frame: the keys pressed since the last frame become the state.</summary>
		public void Latch()
		{
			state_ = next_;
			pulse_ = next_;
			next_ = 0;
		}

		public bool CheckKeyState(int mask) { return (state_ & mask) != 0; }
		public bool CheckKeyPulse(int mask) { return (pulse_ & mask) != 0; }
		public bool CheckKeyRepeat(int mask) { return (pulse_ & mask) != 0; }

		/// <summary>The presses of this frame are used up: a form opened by a key does not take
		/// that key too (the keys stay held for CheckKeyState).</summary>
		public void DecideKeyState() { pulse_ = 0; }

		/// <summary>Clicks the keys of mask: held for the next frame.</summary>
		public void KeyClick(int mask) { Press(mask); }

		/// <summary>The browser is outside the game: the address is only logged.</summary>
		public static void OpenBrowser(string url) { Log.Info("browser: " + url); }
	}

	public static class TouchManager
	{
		/// <summary>The decide key ([Z] key): SELECT.</summary>
		public const int KEY_DECIDE = Canvas.KEY_SELECT;
	}

	public static class GameKeyState
	{
		public const int BIT_L = Canvas.KEY_LEFT;
		public const int BIT_U = Canvas.KEY_UP;
		public const int BIT_R = Canvas.KEY_RIGHT;
		public const int BIT_D = Canvas.KEY_DOWN;
	}
}
