/*
 * Shows the high score from the system save in a window, and closes when soft label 2 or SELECT is
 * pushed.
 */
using bririlin.unity.surface;
using bririlin.unity.ui;
using main;

namespace form
{
	/// <summary>
	/// The high score kept in the system save: the score, the store that made it and its trophy.
	/// </summary>
	public class RankForm : MyFormBase
	{
		public RankForm() : base(5)
		{
		}

		public override bool Init()
		{
			base.Init();
			SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[2], null, null);
			return true;
		}

		public override bool Update()
		{
			if (apdat_.IsPushSoftLabel(2, Canvas.KEY_SELECT))
			{
				return Pop();
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			g.SetOrigin(0, 0);
			apdat_.DrawWindow(g, 200, 120, 0, "ハイスコア");
			apdat_.DrawBox(g, 30, 92, 210, 180);
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			// A high score of 0 counts as no record. Otherwise strs[0] gives the store line and
			// ints[10] indexes TROPHY_NAME, so ints[10] must stay within that table.
			if (apdat_.GetHighScore() == 0)
			{
				g.DrawString("まだ記録がありません", 120, 128, 2);
			}
			else
			{
				g.DrawString(apdat_.sysSave_.strs[0], 120, 100, 2);
				g.DrawString(LT("<0>点", AppData.CommaSeparate(apdat_.GetHighScore())), 120, 128, 2);
				g.DrawString(LT("<0>トロフィー", LT(SubForm.TROPHY_NAME[apdat_.sysSave_.ints[10]])), 120, 156, 2);
			}
			surface.GameView.AddTouch(1, 22, TouchOption.Create(2));
		}
	}
}
