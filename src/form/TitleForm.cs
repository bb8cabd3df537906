using bririlin.common.cfg;
using bririlin.unity.surface;
using bririlin.unity.ui;
using main;

namespace form
{
	/// <summary>
	/// The title. SELECT (or a touch) opens the save menu; its answer continues the saved game,
	/// starts a new one through the new-game window, or deletes the save.
	/// </summary>
	public class TitleForm : MyFormBase
	{
		/// <summary>The store name of a new game, set in the new-game window.</summary>
		public string newGameName_ = "まんぷく食堂";

		private SubForm menu_;

		public TitleForm() : base(1)
		{
		}

		public override bool Init()
		{
			base.Init();
			menu_ = null;
			SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[0], null, null);
			apdat_.PlayBgm(0);
			return true;
		}

		public override bool Update()
		{
			//セーブメニューの結果
			if (menu_ != null)
			{
				int r = menu_.result_;
				menu_ = null;
				if (r == 0)
				{
					//続きから
					if (!apdat_.IsSaveGame())
					{
						return Push("セーブデータがありません");
					}
					apdat_.LoadGame();
					return formMan_.ChangeCurrentForm(apdat_.frmGame_, true);
				}
				else if (r == 1)
				{
					//最初から
					return Push(new SubForm(SubForm.TYPE_NEWGAME));
				}
				else if (r == 2)
				{
					//削除する
					apdat_.DeleteGame();
					return Push("セーブデータを削除しました");
				}
			}
			if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT))
			{
				menu_ = new SubForm(SubForm.TYPE_SAVE_MENU, 82, 160);
				return Push(menu_);
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			g.SetOrigin(0, 0);
			g.SetColor(Graphics.GetColorOfRGB(255, 241, 214));
			g.FillRect(0, 0, view_.GetGameWidth(), view_.GetGameHeight());
			g.SetColor(Graphics.GetColorOfRGB(92, 51, 31));
			g.DrawString(Config.TRIAL_VERSION ? LT("大盛グルメ食堂") + "Lite" : "大盛グルメ食堂", 120, 80, 2);
			if (apdat_.IsTopForm(this))
			{
				g.DrawString("決定ボタンを押してください", 120, 200, 2);
				surface.GameView.AddTouch(1, 20, TouchOption.Create(2));
			}
		}
	}
}
