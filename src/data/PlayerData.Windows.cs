using bririlin.unity.ui;
using game;
using main;

namespace data
{
	/// <summary>
	/// PlayerData's members for the windows of the forms part: the little chicks of the result
	/// windows, the animation of the manual's last page, and the clear points of the end.
	/// </summary>
	public partial class PlayerData
	{
		// the chicks: one sprite, two pictures (kind 0 and 1)
		private const int MINICHARA_SEB = 13;
		private const int MINICHARA_IMG = 134;

		// clear points: points per unit of each CPOINT_STR entry (sales per 10000 yen)
		private static readonly long[] CPOINT_RATE = {1, 5000, 500, 300, 1000, 200};

		private int miniChara_jump_;				//	ひよこのジャンプの高さ
		private int manual_cnt_;					//	説明書の最後のページのアニメ

		/// <summary>The chicks of a result window start again, with a new jump height.</summary>
		public void Init_miniChara()
		{
			miniChara_jump_ = 4 + GameUtil.Random(4);
		}

		/// <summary>
		/// A chick at (x, y): standing while frame is -1, then hopping for joy when happy, or
		/// hanging its head.
		/// </summary>
		public void Draw_miniChara(Graphics g, int x, int y, int frame, int kind, bool happy)
		{
			AppData apdat = AppData.GetInstance();
			int pose = 0;
			int dy = 0;
			if (frame >= 0)
			{
				if (happy)
				{
					int t = frame % 16;
					dy = -((t < 8) ? t : 16 - t) * miniChara_jump_ / 8;
					pose = 1 + (frame / 4) % 2;
				}
				else
				{
					pose = 3;
				}
			}
			apdat.DrawSeb(g, x, y + dy, apdat.resCom_.seb[MINICHARA_SEB], apdat.resCom_.img[MINICHARA_IMG + kind], pose);
		}

		/// <summary>The manual's last page: the chicks start across the title picture.</summary>
		public void Init_manual()
		{
			manual_cnt_ = 0;
		}

		public void Update_manual()
		{
			manual_cnt_++;
		}

		/// <summary>Two chicks walking right to left over the title picture, round and round.</summary>
		public void Draw_manual(Graphics g)
		{
			int x = 201 - manual_cnt_ % 200;
			Draw_miniChara(g, x, 132, manual_cnt_, 0, true);
			Draw_miniChara(g, x + 20, 132, manual_cnt_ + 8, 1, true);
		}

		/// <summary>
		/// The clear points of the game: for each CPOINT_STR entry its value (sales of the whole
		/// game, stores, clerks, dishes found, recipes found, guests come) and its points.
		/// </summary>
		public void SetClearPoint()
		{
			AppData apdat = AppData.GetInstance();
			clear_point[0][0] = player_totalIncome;
			clear_point[0][1] = player_totalIncome / 10000 * CPOINT_RATE[0];
			clear_point[1][0] = nowStoreNum;
			clear_point[2][0] = clerks.Size();
			clear_point[3][0] = 0;
			for (int i = 0; i < apdat.menu_.Length; i++)
			{
				if (apdat.menu_[i].state_ != 0) clear_point[3][0]++;
			}
			clear_point[4][0] = 0;
			for (int i = 0; i < apdat.recipe_.Length; i++)
			{
				if (apdat.recipe_[i].state_ != 0) clear_point[4][0]++;
			}
			clear_point[5][0] = 0;
			for (int i = 0; i < apdat.guest_.Length; i++)
			{
				if (apdat.guest_[i].state_ != 0) clear_point[5][0]++;
			}
			for (int i = 1; i < clear_point.Length; i++)
			{
				clear_point[i][1] = clear_point[i][0] * CPOINT_RATE[i];
			}
		}
	}
}
