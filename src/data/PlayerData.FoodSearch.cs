/*
 * Runs a food search frame by frame. Init_fs resets the fields for one run from the chosen place.
 * Update_fs runs each frame and collects finds into fs_ary and getFsItem_now, and Draw_fs shows
 * the progress. End_fs hands over the finds and money and may open the next place. The shop part
 * restocks one-star foods and sells them one at a time.
 */
using java.util;
using bririlin.unity.ui;
using game;
using main;

namespace data
{
	/// <summary>
	/// PlayerData's part for the food search (windows 56, 57) and the Pumpkin shop (80).
	/// </summary>
	public partial class PlayerData
	{
		// -------------------------
		public const int FS_STEP = 30;				//	食材探索の1歩のフレーム
		public const int FS_STEP_NUM = 10;			//	1回の探索の歩数
		public const int FS_METER_STEP = 10;		//	1歩で進む制覇メーター
		public const int PUMPKIN_STOCK = 10;		//	パンプキン商会の入荷数
		// -------------------------

		public int fs_cnt;							//	探索のフレーム
		public int fs_meter;						//	探索中の制覇メーター
		public int[] fs_newItem;					//	最後に見つけた物 {種類, ID}、なければnull

		/**
		* 食材探索の開始: selectFs_index の場所で
		*/
		public void Init_fs()
		{
			fs_end = 0;
			fs_cnt = 0;
			fs_meter = AppData.GetInstance().fs_[selectFs_index].meter_;
			// getFsItem_now counts foods, menus and money at indexes 0, 1 and 2.
			getFsItem_now = new long[3];
			fs_str = new string[2];
			// A counter of -1 means no message; 0 and up counts the frames since the message
			// appeared.
			fs_strCnt = new int[]{ -1, -1 };
			fs_ary = new Vector();
			fs_newItem = null;
		}

		/**
		* 食材探索の1フレーム: FS_STEPごとに1歩進んで、メーターが届いたお宝か、食材かお金を見つける。
		* 歩き終わって1歩の間をおいて終了(fs_end 2)
		*/
		public void Update_fs()
		{
			if( fs_end == 2 )return;
			fs_cnt++;
			for( int loop1 = 0; loop1 < fs_strCnt.Length; loop1++ )
			{
				if( fs_strCnt[loop1] >= 0 )fs_strCnt[loop1]++;
			}
			// Finds happen at frames 30, 60 and so on up to 300. Frames 301 to 329 only wait, and
			// at 330 the run ends.
			if( fs_cnt > FS_STEP * FS_STEP_NUM )
			{
				if( fs_cnt >= FS_STEP * (FS_STEP_NUM + 1) )
				{
					fs_end = 2;
					fs_strCnt = new int[]{ -1, -1 };
				}
				return;
			}
			if( fs_cnt % FS_STEP != 0 )return;

			AppData apdat = AppData.GetInstance();
			FoodSeach fs = apdat.fs_[selectFs_index];
			fs_meter = AppData.ClampMax( fs_meter + FS_METER_STEP, fs.conquestMeterMax_ );
			fs_newItem = null;
			// Treasures are taken in order, one per step, once the meter reaches the entry's third
			// value. A step that finds one rolls for nothing else.
			if( selectFs_conquestIndex < fs.conquest.Length && fs.conquest[selectFs_conquestIndex][2] <= fs_meter )
			{
				// メーターがお宝に届いた
				int[] c = fs.conquest[selectFs_conquestIndex++];
				AddFsItem( c[0], c[1] );
				return;
			}
			// A roll below 40 gives a food, 40..59 gives money, and anything higher gives nothing.
			int r = GameUtil.Random( 100 );
			if( r < 40 )
			{
				// 珍味(星3)でない食材
				Vector foods = new Vector();
				for( int loop1 = 0; loop1 < apdat.food_.Length; loop1++ )
				{
					if( apdat.food_[loop1].star_ < 3 )foods.AddElement( apdat.food_[loop1] );
				}
				AddFsItem( 1, ((Food)foods.ElementAt( GameUtil.Random( foods.Size() ) )).id_ );
			}
			else if( r < 60 )
			{
				// cost_ is divided first, so 5000 gives 500 times one more than the roll.
				long money = fs.cost_ / 10 * (1 + GameUtil.Random( 3 ));
				getFsItem_now[2] += money;
				AddFsStr( AppData.CommaSeparate( money ) + "円を拾った!" );
			}
			else
			{
				AddFsStr( "何も見つからなかった" );
			}
		}

		//	見つけた物 kind 1食材 2メニュー
		void AddFsItem( int kind, int id )
		{
			AppData apdat = AppData.GetInstance();
			fs_newItem = new int[]{ kind, id };
			fs_ary.AddElement( fs_newItem );
			getFsItem_now[kind - 1]++;
			AddFsStr( (kind == 1 ? apdat.food_[id].name_ : apdat.menu_[id].name_) + "を見つけた!" );
		}

		//	メッセージは2行、新しい方が下
		void AddFsStr( string str )
		{
			// The old lower line moves up along with its counter, so the top line keeps its age.
			fs_str[0] = fs_str[1];
			fs_strCnt[0] = fs_strCnt[1];
			fs_str[1] = str;
			fs_strCnt[1] = 0;
		}

		/**
		* 食材探索の終了: 見つけた物とお金を入れ、場所の制覇メーターを進める。制覇すると次の場所へ行ける
		*/
		public void End_fs()
		{
			AppData apdat = AppData.GetInstance();
			for( int loop1 = 0; loop1 < fs_ary.Size(); loop1++ )
			{
				int[] item = (int[])fs_ary.ElementAt( loop1 );
				if( item[0] == 1 )
				{
					Food food = apdat.food_[item[1]];
					if( food.state_ == Food.STATE_UNFINDED )food.ChangeState( Food.STATE_FINDED );
					food.haveNum_++;
				}
				else
				{
					Menu menu = apdat.menu_[item[1]];
					if( menu.state_ == 0 )
					{
						menu.state_ = 1;
						menu.new_ = true;
					}
					menu.haveNum_++;
				}
			}
			apdat.save_.lngs[0] += getFsItem_now[2];
			player_report[4][0][apdat.save_.ints[2]][0] += (int)getFsItem_now[2];	//	その他の収入

			FoodSeach fs = apdat.fs_[selectFs_index];
			// The next place opens only when this run takes the meter to the end, seen as
			// GetMeterLength turning -1. A place that was already conquered opens nothing again.
			bool conquered = fs.GetMeterLength() == -1;
			fs.meter_ = fs_meter;
			if( conquered || fs.GetMeterLength() != -1 )return;
			// Opens only the first place still hidden, in table order.
			for( int loop1 = 0; loop1 < apdat.fs_.Length; loop1++ )
			{
				if( apdat.fs_[loop1].state_ != 0 )continue;
				apdat.fs_[loop1].state_ = 1;
				apdat.fs_[loop1].new_ = true;
				break;
			}
		}

		/**
		* 食材探索の絵(場所の絵 137,83 81x76 の中): 制覇メーターと、見つけたばかりの物が跳ねる
		*/
		public void Draw_fs( Graphics g )
		{
			AppData apdat = AppData.GetInstance();
			FoodSeach fs = apdat.fs_[selectFs_index];
			g.DrawImage( apdat.resCom_.img[52], 151, 150, 0, 0, 52, 3 );
			g.DrawImage( apdat.resCom_.img[52], 152, 151, 1, 3, GameUtil.RateConvert( fs_meter, 0, fs.conquestMeterMax_, 0, 50, true ), 1 );
			// The find is drawn only during its message's first FS_STEP frames, bouncing by the
			// counter modulo 10.
			if( fs_newItem == null || fs_strCnt[1] < 0 || fs_strCnt[1] >= FS_STEP )return;
			int icon = fs_newItem[0] == 1 ? apdat.food_[fs_newItem[1]].icon_ : apdat.menu_[fs_newItem[1]].icon_;
			// Icons sit 15 to a row in 16-pixel cells, so icon 17 is at 32,16.
			g.DrawImage( apdat.resCom_.img[110 + fs_newItem[0]], 169, 125 - fs_strCnt[1] % 10, icon % 15 * 16, icon / 15 * 16, 16, 16 );
		}

		/**
		* パンプキン商会の入荷: 星1つの食材をPUMPKIN_STOCK個ずつ (新規ゲームで、月の始めにも)
		*/
		public void Refresh_pumpkin()
		{
			AppData apdat = AppData.GetInstance();
			pumpkin_sellItem = new Vector();
			for( int loop1 = 0; loop1 < apdat.food_.Length; loop1++ )
			{
				if( apdat.food_[loop1].star_ == 1 )pumpkin_sellItem.AddElement( new int[]{ loop1, PUMPKIN_STOCK } );
			}
		}

		/**
		* パンプキン商会で1つ買う: 0 買った、1 品切れ、2 資金が足りない。初めての食材は発見になる
		*/
		public int BuyPumpkin( int index )
		{
			AppData apdat = AppData.GetInstance();
			int[] item = (int[])pumpkin_sellItem.ElementAt( index );
			Food food = apdat.food_[item[0]];
			// Stock is checked before money, so a sold-out item returns 1 even when money is
			// short. Nothing changes unless the result is 0.
			if( item[1] == 0 )return 1;
			if( food.price_ > apdat.save_.lngs[0] )return 2;
			apdat.SubMoney( food.price_, 4 );
			item[1]--;
			food.haveNum_++;
			if( food.state_ == Food.STATE_UNFINDED )food.ChangeState( Food.STATE_FINDED );
			return 0;
		}
	}
}
