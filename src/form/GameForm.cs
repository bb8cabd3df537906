using bririlin.unity.surface;
using bririlin.unity.ui;
using data;
using game;
using main;

namespace form
{
	/// <summary>
	/// The game screen: the store name, money and date above the view of the store with its table
	/// spots and the day's customers at them (a touch opens the customer's or the table's info; on
	/// the floor around them, the clerk menu 5 with the food search); the menu soft key opens the
	/// main menu, the other the store switch. While it is on top, the game's time runs and opens
	/// what its moments bring.
	/// </summary>
	public class GameForm : MyFormBase
	{
		// the view of the store, under the bar with the name, money and date
		public static int VIEW_Y = 40;
		public static int VIEW_W = 240;
		public static int VIEW_H = 240;

		public const int DAY_TICK = 10800;		//	1日のコマ
		public const int TICK_FRAME = 60;		//	1フレームに進むコマ (ｽﾋﾟｰﾄﾞ高速は2倍)
		public const int MONTH_DAY = 30;
		public const int YEAR_MONTH = 12;
		public const int LAST_YEAR = 3;			//	この年の初めに営業はおしまい(エンディング)
		private const int TV_TABLE = 0x1B0000;	//	テーブルの場所のタッチ
		private const int TV_STORE = 0x1C0000;	//	お店の床のタッチ (店員メニュー)
		private const int TV_HUMAN = 0x1D0000;	//	お客さんのタッチ (お客さん情報)

		private bool allDraw_;
		private bool monthEnd_;					//	月末のウィンドウが閉じたら月を進める

		public GameForm() : base(2)
		{
		}

		public override bool Init()
		{
			base.Init();
			SetSoftLabel(AppData.softLabels_[4], AppData.softLabels_[7], null, null);
			allDraw_ = true;
			monthEnd_ = false;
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
			if (monthEnd_)
			{
				monthEnd_ = false;
				if (!NextMonth())
				{
					return false;
				}
			}
			if (apdat_.IsPushSoftLabel(4))
			{
				return Push(new SubForm(SubForm.TYPE_MAIN_MENU, 4, VIEW_Y + 4));
			}
			if (apdat_.IsPushSoftLabel(7))
			{
				return Push(new SubForm(SubForm.TYPE_MAPCHANGE));
			}
			int step = apdat_.sysSave_.ints[AppData.CONFIG_SAVE[SubForm.CONFIG_SPEED]] == 1 ? TICK_FRAME * 2 : TICK_FRAME;
			for (int i = 0; i < step; i++)
			{
				if (!Tick())
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// One tick of the game's time: the menu development and the plans go on, the job master
		/// visits a clerk who has mastered a job; a day ends after DAY_TICK ticks. Returns false when
		/// it opened a window.
		/// </summary>
		private bool Tick()
		{
			PlayerData p_data = PlayerData.GetInstance();
			int[] ints = apdat_.save_.ints;
			ints[3]++;
			p_data.Update_developMenu();
			if (PlayerData.study_state == StudyState.FINISH)
			{
				//レシピに合えば新しい料理(発見、完成、初めてのレシピならその入手、でなければ料理の入手の順)、合わなければ開発完了
				Recipe recipe = Recipe.GetNewRecipe(PlayerData.menuDev_selectMenu, PlayerData.menuDev_selectFood[0], PlayerData.menuDev_selectFood[1]);
				bool first = recipe != null && recipe.state_ == 0;
				if (p_data.Finish_developMenu() == null)
				{
					Push(new SubForm(SubForm.TYPE_MENU_DEVELOP_FINISH));
					return false;
				}
				SubForm got = new SubForm(first ? SubForm.TYPE_RECIPE_GET : SubForm.TYPE_GET_NEWMENU);
				got.recipe_index = recipe.id_;
				got.menu_index = recipe.new_menu_;
				Push(got);
				Push(new SubForm(SubForm.TYPE_NEW_DISH_INFO));
				Push(new SubForm(SubForm.TYPE_NEW_DISH));
				return false;
			}
			//職業を極めた店員に転職長が会いに来る
			if (p_data.jobMaster_clerkId != -1)
			{
				SubForm sf = new SubForm(SubForm.TYPE_JOB_MASTER);
				sf.clerkData_index = p_data.jobMaster_clerkId;
				p_data.jobMaster_clerkId = -1;
				Push(sf);
				return false;
			}
			for (int i = 0; i < apdat_.mplan_.Length; i++)
			{
				ManagePlan plan = apdat_.mplan_[i];
				if (plan.Update_acting() && plan.GetEndType() != -1)
				{
					SubForm sf = new SubForm(plan.GetEndType());
					sf.mplan_index = i;
					//招いたお客さん(御老公)は計画の店のテーブルに着いてから
					if (plan.GetEndType() == SubForm.TYPE_GUESTOLDER_MENUSELECT)
					{
						sf.nowStore_index = plan.taskOpt_storeNumber_;
						sf.human_index = p_data.ComeGuestTask(i);
						if (sf.human_index == -1)
						{
							continue;
						}
					}
					Push(sf);
					return false;
				}
			}
			if (ints[3] < DAY_TICK)
			{
				return true;
			}
			ints[3] = 0;
			return NextDay();
		}

		/// <summary>
		/// The end of a day: the stores' business of the day (PlayerData.OpenStores); the first day
		/// brings the Pumpkin Co., the first week menu development; a guest who may now come to a
		/// store is announced (64).
		/// The end of a month: the stores pay for their dishes, the clerks in the stores are marked
		/// as having worked it, the shop restocks, a table not had yet is received (63), the report (if the setting is on) and,
		/// at the year's last month, payday for the months worked open while the date is still the
		/// month's last day; NextMonth follows when they are closed.
		/// </summary>
		private bool NextDay()
		{
			PlayerData p_data = PlayerData.GetInstance();
			int[] ints = apdat_.save_.ints;
			p_data.OpenStores(ints[2]);
			if (++ints[0] < MONTH_DAY)
			{
				if (!apdat_.CheckAlreadyEvent(125))
				{
					apdat_.ExecEvent(125);
					return false;
				}
				if (ints[0] >= 7 && !apdat_.CheckAlreadyEvent(198))
				{
					apdat_.ExecEvent(198);
					return false;
				}
				SubForm guest = new SubForm(SubForm.TYPE_GET_GUEST);
				guest.guest_index = p_data.ComeNewGuest();
				if (guest.guest_index == -1)
				{
					return true;
				}
				Push(guest);
				return false;
			}
			//月報と給料はその月のうちに(月の数字が月報の月)
			ints[0] = MONTH_DAY - 1;
			monthEnd_ = true;
			p_data.PayMenuCost(ints[2]);
			p_data.SetClerkWorkMonth(ints[2]);
			p_data.Refresh_pumpkin();
			SubForm sf = new SubForm(SubForm.TYPE_GET_TABLE);
			sf.furnitureSet_index = p_data.GetNewTable();
			if (sf.furnitureSet_index != -1)
			{
				Push(sf);
			}
			if (apdat_.sysSave_.ints[AppData.CONFIG_SAVE[SubForm.CONFIG_REPORT]] == 0)
			{
				Push(new SubForm(SubForm.TYPE_STORE_REPORT));
			}
			//給料はその期(年)の最後の月に、出勤した月の分
			if (ints[2] == YEAR_MONTH - 1)
			{
				Push(new SubForm(SubForm.TYPE_PAYSALARY));
			}
			return false;
		}

		/// <summary>
		/// The next month, and at the year's end the next year (its records start anew); the
		/// start of LAST_YEAR opens the ending. Returns false when it opened a window.
		/// </summary>
		private bool NextMonth()
		{
			int[] ints = apdat_.save_.ints;
			ints[0] = 0;
			if (++ints[2] < YEAR_MONTH)
			{
				return true;
			}
			ints[2] = 0;
			if (++ints[1] == LAST_YEAR)
			{
				Push(new SubForm(SubForm.TYPE_ENDING));
				return false;
			}
			PlayerData.GetInstance().NextYear();
			return true;
		}

		/// <summary>
		/// A touch on a customer opens the guest info; on a table spot its table info (an empty spot
		/// has none to show, so its table change opens); on the store's floor, the clerk menu.
		/// </summary>
		public override void SetTouchValue(int type, int value)
		{
			if (type == TV_HUMAN)
			{
				SubForm info = new SubForm(SubForm.TYPE_GUEST_INFO);
				info.human_index = value;
				Push(info);
				return;
			}
			if (type == TV_STORE)
			{
				Push(new SubForm(SubForm.TYPE_CLERK_MENU, 4, VIEW_Y + 4));
				return;
			}
			if (type != TV_TABLE)
			{
				base.SetTouchValue(type, value);
				return;
			}
			SetMath spot = apdat_.GetMaps()[apdat_.GetNowStoreIndex()].setmath_node[value];
			SubForm sf = new SubForm(spot.furniture_set == null ? SubForm.TYPE_TABLE_CHANGE : SubForm.TYPE_TABLE_INFO);
			sf.setMath_index = value;
			Push(sf);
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
			//テーブルの場所
			SetMath[] spots = apdat_.GetMaps()[apdat_.GetNowStoreIndex()].setmath_node;
			for (int i = 0; i < spots.Length; i++)
			{
				int[] d = spots[i].data;
				g.SetColor(Graphics.GetColorOfRGB(92, 51, 31));
				g.DrawRect(d[0], VIEW_Y + d[1], d[2], d[3]);
				g.DrawString(spots[i].furniture_set == null ? LT("空き") : spots[i].furniture_set.name_, d[0] + d[2] / 2, VIEW_Y + d[1] + d[3] / 2, 34);
				if (apdat_.IsTopForm(this))
				{
					surface.GameView.AddTouch(g, 1, d[0], VIEW_Y + d[1], d[2], d[3], TV_TABLE | i);
				}
			}
			//その日のお客さん: 座ったテーブルに来た順に並ぶ
			java.util.Vector humans = apdat_.hm.GetHumans_s(apdat_.GetNowStoreIndex());
			int[] seated = new int[spots.Length];
			for (int i = 0; i < humans.Size(); i++)
			{
				Human h = (Human)humans.ElementAt(i);
				int[] d = h.use_tableSetMath.data;
				int n = seated[h.use_tableSetMath.index]++;
				int x = d[0] + 2 + n % 4 * 12;
				int y = VIEW_Y + d[1] + 2 + n / 4 % 3 * 12;
				HumanManager.Draw_human(g, h, x + 5, y + 10, h.data_index, 0, 1, false, null, 0);
				if (apdat_.IsTopForm(this))
				{
					surface.GameView.AddTouch(g, 1, x, y, 10, 10, TV_HUMAN | i);
				}
			}
			if (apdat_.IsTopForm(this))
			{
				surface.GameView.AddTouch(g, 1, 0, VIEW_Y, VIEW_W, VIEW_H, TV_STORE);
			}
		}
	}
}
