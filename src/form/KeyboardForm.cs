using bririlin.unity.ui;
using UnityEngine;

namespace form
{
	/// <summary>
	/// Text input: opens the device's on-screen keyboard with the text given and, when the
	/// player finishes, closes and hands the text to the callback.
	/// </summary>
	public class KeyboardForm : MyFormBase
	{
		private string text_;
		private System.Action<string> onFinish_;
		private TouchScreenKeyboard keyboard_;

		public KeyboardForm(string text, System.Action<string> onFinish) : base(6)
		{
			text_ = text;
			onFinish_ = onFinish;
		}

		public override bool Init()
		{
			base.Init();
			keyboard_ = TouchScreenKeyboard.Open(text_);
			return true;
		}

		public override bool Update()
		{
			if (!keyboard_.done)
			{
				return true;
			}
			Pop();
			onFinish_(keyboard_.text);
			return false;
		}

		public override void Draw(Graphics g)
		{
			g.SetOrigin(0, 0);
			apdat_.DrawWindow(g, 200, 60, 0, "文字入力");
			g.SetColor(Graphics.GetColorOfRGB(92, 51, 31));
			g.DrawString(keyboard_.text, 120, 128, 2);
		}
	}
}
