using System.Collections.Generic;
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;
using java.lang;
using main;

namespace form
{
	/// <summary>
	/// The base of the game's forms: the shared objects, the soft labels, the form stack, the
	/// language and money texts, and the settings kept in the system save behind the touch values.
	/// </summary>
	public class MyFormBase : FormBase
	{
		public const int WNDFLAG_BOX = 1;

		// indexes of the box rectangle DrawWindow returns
		public const int WNDRET_BOX_LEFT = 0;
		public const int WNDRET_BOX_TOP = 1;
		public const int WNDRET_BOX_RIGHT = 2;
		public const int WNDRET_BOX_BOTTOM = 3;

		public static int SC_WINDOW_RED = Graphics.GetColorOfRGB(255, 100, 25);

		// touch value fields of the settings (SubForm.CONFIG_VALUES)
		private const int TV_CONFIG_FIRST = 0x60000;
		private const int TV_CONFIG_LAST = 0xC0000;
		private const int TV_BGM = 0x90000;
		private const int TV_SE = 0xA0000;

		private static Stack<int> fontSizes_ = new Stack<int>();

		public AppData apdat_;
		public Canvas canvas_;
		public FormManager formMan_;
		public GameMain app_;
		public surface.GameView view_;

		private string leftSoftLabel_;
		private string rightSoftLabel_;

		public MyFormBase(int id) : base(id)
		{
			apdat_ = AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			formMan_ = FormManager.GetInstance();
			app_ = GameMain.GetInstance();
			view_ = surface.GameView.GetInstance();
		}

		public void SetSoftLabel(string left, string right, string left2, string right2)
		{
			leftSoftLabel_ = left;
			rightSoftLabel_ = right;
		}

		public string GetLeftSoftLabel()
		{
			return leftSoftLabel_;
		}

		public string GetRightSoftLabel()
		{
			return rightSoftLabel_;
		}

		/// <summary>
		/// The soft key labels of the top form at the foot of the screen, each a touch area that
		/// presses its key.
		/// </summary>
		public static void DrawSoftLabel(Graphics g)
		{
			MyFormBase top = FormManager.GetInstance().GetTopForm() as MyFormBase;
			if (top == null)
			{
				return;
			}
			g.SetOrigin(0, 0);
			g.SetColor(Graphics.GetColorOfRGB(241, 241, 241));
			int y = surface.GameView.HEIGHT - 18;
			if (StringEx.Length(top.leftSoftLabel_) > 0)
			{
				g.DrawString(top.leftSoftLabel_, 4, y);
				surface.GameView.AddTouch(g, 0, 0, y - 4, 80, 22, Canvas.CODE_SOFT1);
			}
			if (StringEx.Length(top.rightSoftLabel_) > 0)
			{
				g.DrawString(top.rightSoftLabel_, surface.GameView.WIDTH - 4, y, Graphics.RIGHT | Graphics.TOP);
				surface.GameView.AddTouch(g, 0, surface.GameView.WIDTH - 80, y - 4, 80, 22, Canvas.CODE_SOFT2);
			}
		}

		public bool Push(FormBase form)
		{
			return formMan_.Push(form);
		}

		/// <summary>Removes this form from the stack, even when it has pushed another one.</summary>
		public bool Pop()
		{
			return formMan_.Remove(this);
		}

		/// <summary>
		/// A window of w x h with its title, and with WNDFLAG_BOX the box inside it, left, right,
		/// top and bottom from its edges; returns that box as {left, top, right, bottom}.
		/// </summary>
		public int[] DrawWindow(Graphics g, int w, int h, string title, int left, int right, int top, int bottom, int flags)
		{
			apdat_.DrawWindow(g, w, h, 0, title);
			int x = 120 - w / 2;
			int y = 128 - h / 2;
			int[] box = {x + left, y + top, x + w - right, y + h - bottom};
			if ((flags & WNDFLAG_BOX) != 0)
			{
				apdat_.DrawBox(g, box[WNDRET_BOX_LEFT], box[WNDRET_BOX_TOP], box[WNDRET_BOX_RIGHT], box[WNDRET_BOX_BOTTOM]);
			}
			return box;
		}

		/// <summary>The settings: report, quality, speed, BGM, SE, currency, orientation.</summary>
		public override int GetTouchValue(int type, int index)
		{
			if (type >= TV_CONFIG_FIRST && type <= TV_CONFIG_LAST)
			{
				return apdat_.sysSave_.ints[AppData.CONFIG_SAVE[(type >> 16) - 6]];
			}
			return base.GetTouchValue(type, index);
		}

		/// <summary>
		/// A setting is kept in the system save, and the sounds take a volume at once.
		/// </summary>
		public override void SetTouchValue(int type, int value)
		{
			if (type >= TV_CONFIG_FIRST && type <= TV_CONFIG_LAST)
			{
				apdat_.sysSave_.ints[AppData.CONFIG_SAVE[(type >> 16) - 6]] = value;
				if (type == TV_BGM || type == TV_SE)
				{
					apdat_.SetVolume();
				}
			}
			else
			{
				base.SetTouchValue(type, value);
			}
		}

		/// <summary>A touch value: field in the high 16 bits, value (-1 too) in the low.</summary>
		public static int Tv(int field, int value)
		{
			return field | (value & 0xFFFF);
		}

		public static bool Jp()
		{
			return Language.GetLanguageCode() == "ja-JP";
		}

		public static bool En()
		{
			return Language.English();
		}

		/// <summary>
		/// The text in the player's language. The game's texts are Japanese and no table of
		/// another language exists, so the text is its own translation.
		/// </summary>
		public static string LT(string text)
		{
			return text;
		}

		/// <summary>The text with &lt;0&gt;, &lt;1&gt; ... filled from the tab-separated args.</summary>
		public static string LT(string text, string args)
		{
			return StringUtil.Replace(LT(text), args);
		}

		/// <summary>An empty text is the value alone (the counts drawn as LT("", n)).</summary>
		public static string LT(string text, long value)
		{
			return text.Length == 0 ? value.ToString() : LT(text, value.ToString());
		}

		/// <summary>
		/// An amount of money: in Japanese the number and unit ("4,000円", "25万円"); otherwise in
		/// the currency set, yen or dollars at 100 yen a dollar.
		/// </summary>
		public static string YEN(string unit, long amount)
		{
			if (Jp())
			{
				return AppData.CommaSeparate(amount) + unit;
			}
			long yen = unit.StartsWith("万") ? amount * 10000 : amount;
			if (AppData.GetInstance().sysSave_.ints[AppData.CONFIG_SAVE[5]] == 1)
			{
				return "$" + AppData.CommaSeparate(yen / 100);
			}
			return "¥" + AppData.CommaSeparate(yen);
		}

		public static void PushFontSize(Graphics g, int size)
		{
			Font f = g.GetFont(null);
			fontSizes_.Push(f.GetSize());
			f.SetSize(size, true);
			g.SetFont(f);
		}

		public static void BackFontSize(Graphics g)
		{
			Font f = g.GetFont(null);
			f.SetSize(fontSizes_.Pop(), true);
			g.SetFont(f);
		}

		/// <summary>Pushes a message window with the text and an OK button.</summary>
		public bool Push(string text)
		{
			return Push(SubForm.MakeDialog(text));
		}
	}
}
