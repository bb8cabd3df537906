/*
 * Update moves a marker back and forth across a 0..100 meter until SELECT stops it. It then keeps
 * the verdict on screen for a fixed time, leaves the form and applies the outcome. clerkData_index
 * and mplan_index must be set before the form runs, since they are read only when the outcome is
 * applied. Draw renders the meter and verdict from the same pos_ and result_ that Update changes.
 */
using bririlin.unity.surface;
using bririlin.unity.ui;
using data;
using main;

namespace form
{
	/// <summary>
	/// The scouting match for a named clerk (a plan of task 8): a marker runs along a meter and
	/// SELECT stops it. Stopped in the middle, the clerk is hired as the job offer window hires;
	/// otherwise the plan fails as when the offer is passed.
	/// </summary>
	public class MiniGameForm : MyFormBase
	{
		public int clerkData_index;
		public int mplan_index;

		private const int METER_MAX = 100;
		private const int HIT_FROM = 40;
		private const int HIT_TO = 60;
		private const int RESULT_TIME = 30;

		private int pos_;
		private int speed_;
		private int result_;
		private int frame_;

		public MiniGameForm() : base(3)
		{
		}

		public override bool Init()
		{
			base.Init();
			canvas_.DecideKeyState();
			SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[0], null, null);
			pos_ = 0;
			speed_ = 4;
			result_ = -1;
			frame_ = 0;
			return true;
		}

		public override bool Update()
		{
			if (result_ == -1)
			{
				// The marker steps 4 per frame from 0 and reverses at either end, so it only sits
				// on multiples of 4: 0, 4, …, 100 and back.
				pos_ += speed_;
				if (pos_ <= 0 || pos_ >= METER_MAX)
				{
					speed_ = -speed_;
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT))
				{
					// A stop from 40 to 60 inclusive is a hit (0), which covers six marker
					// positions (40, 44, …, 60). Any other stop is a miss (1).
					result_ = (pos_ >= HIT_FROM && pos_ <= HIT_TO) ? 0 : 1;
				}
				return true;
			}
			// Once stopped, the verdict stays visible for RESULT_TIME (30) frames before it is
			// applied.
			frame_++;
			if (frame_ < RESULT_TIME)
			{
				return true;
			}
			// The form is popped first, so the event and message windows below are opened after it
			// has left.
			Pop();
			ClerkData clerk = apdat_.clerkData_[clerkData_index];
			if (result_ == 0)
			{
				PlayerData p_data = PlayerData.GetInstance();
				// Event 185 runs only on the first successful scout, as CheckAlreadyEvent guards
				// it.
				if (!apdat_.CheckAlreadyEvent(185))
				{
					apdat_.ExecEvent(185, null, null);
				}
				SubForm sf = apdat_.ExecEvent(33, clerk.name_, null);
				// Adding 1000 to the clerk id makes the talk window draw this clerk. SubForm
				// treats indexes of 1000 and up as clerk indexes taken modulo 1000.
				sf.humanCharaIndex_ = clerk.id_ + 1000;
				p_data.AddNewClerk(clerk.id_);
				p_data.SetClerkRestroomToStore(clerk);
				// Runs after the clerk is added and placed, so the store values it recomputes
				// include the new clerk.
				p_data.RefreshStoreParam();
			}
			else
			{
				ManagePlan plan = apdat_.mplan_[mplan_index];
				plan.ChangeState(plan.nextState_fail_);
				Push(LT("<0>さんの採用は<br>見送りになりました", clerk.name_));
			}
			return false;
		}

		public override void Draw(Graphics g)
		{
			if (!apdat_.IsTopForm(this))
			{
				return;
			}
			g.SetOrigin(0, 0);
			apdat_.DrawWindow(g, 210, 120, 0, "スカウト勝負");
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			g.DrawString(apdat_.clerkData_[clerkData_index].name_, 120, 92, 2);
			// メーター
			g.SetColor(Graphics.GetColorOfRGB(200, 170, 140));
			g.FillRect(20, 120, 200, 12);
			g.SetColor(SubForm.SC_WINDOW_SELECT);
			// pos_ maps to 2 pixels per step from x = 20. The hit zone therefore spans x 100 to
			// 140, and the 3-pixel marker is centred on 20 + pos_ * 2.
			g.FillRect(20 + HIT_FROM * 2, 120, (HIT_TO - HIT_FROM) * 2, 12);
			g.SetColor(SubForm.SC_WINDOW_RED);
			g.FillRect(20 + pos_ * 2 - 1, 116, 3, 20);
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			if (result_ == -1)
			{
				g.DrawString("真ん中で決定!", 120, 150, 2);
				// The touch area is registered only while the marker is still running.
				surface.GameView.AddTouch(1, 20, TouchOption.Create(2));
			}
			else
			{
				g.DrawString(result_ == 0 ? "成功!" : "失敗…", 120, 150, 2);
			}
		}
	}
}
