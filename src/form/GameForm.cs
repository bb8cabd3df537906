using bririlin.unity.surface;
using bririlin.unity.ui;
using main;

namespace form
{
	/// <summary>
	/// The game screen: the store name, money and date above the view of the store; its menu
	/// soft key opens the main menu.
	/// </summary>
	public class GameForm : MyFormBase
	{
		// the view of the store, under the bar with the name, money and date
		public static int VIEW_Y = 40;
		public static int VIEW_W = 240;
		public static int VIEW_H = 240;

		private bool allDraw_;

		public GameForm() : base(2)
		{
		}

		public override bool Init()
		{
			base.Init();
			SetSoftLabel(AppData.softLabels_[4], AppData.softLabels_[0], null, null);
			allDraw_ = true;
			apdat_.PlayBgm(1);
			return true;
		}

		/// <summary>The whole game view is drawn again at the next Draw.</summary>
		public void SetAllDraw()
		{
			allDraw_ = true;
		}

		public override bool Update()
		{
			if (apdat_.IsPushSoftLabel(4))
			{
				return Push(new SubForm(SubForm.TYPE_MAIN_MENU, 4, VIEW_Y + 4));
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			g.SetOrigin(0, 0);
			if (allDraw_)
			{
				g.SetColor(Graphics.GetColorOfRGB(240, 207, 145));
				g.FillRect(0, VIEW_Y, VIEW_W, VIEW_H);
				allDraw_ = false;
			}
			g.SetColor(Graphics.GetColorOfRGB(72, 61, 55));
			g.FillRect(0, 0, VIEW_W, VIEW_Y);
			g.SetColor(Graphics.GetColorOfRGB(241, 241, 241));
			g.DrawString(apdat_.save_.strs[0], 4, 4);
			int[] ints = apdat_.save_.ints;
			g.DrawString(LT("<0>年目 <1>月<2>日", (ints[1] + 1) + "\t" + (ints[2] + 1) + "\t" + (ints[0] + 1)), 236, 4, 4);
			g.DrawString(YEN("円", apdat_.save_.lngs[0]), 236, 22, 4);
		}
	}
}
