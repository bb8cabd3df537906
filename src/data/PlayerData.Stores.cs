/*
 * Keeps the store side of the player's state: which furniture set stands at each table spot of
 * each store (table_set), which guests each store can draw (appear_guest), and the yearly income
 * records. Opening, moving and extending a store copy the live map into table_set before the map
 * is reset. SetTable later puts the sets back and returns any that no longer fit to stock.
 * OpenStores runs a business day: it rebuilds appear_guest and caps the number of customers by
 * seats, hall carrying power and known guests. It then charges each customer for the dish it likes
 * best and grants clerks job experience. Saving and loading of table_set come last in the stream.
 */
using java.lang;
using java.util;
using java.io;
using bririlin.unity.ui;
using bririlin.unity.util;
using game;
using main;
using form;

namespace data
{
	/// <summary>
	/// PlayerData's part for the stores: opening, moving and extending a store, the tables of
	/// each store, the customers that may come, the records the store windows show.
	/// </summary>
	public partial class PlayerData
	{
		/// <summary>
		/// Each inner array is indexed by table spot in setmath_node order. Its length can differ
		/// from the map's spot count after a move or an extension.
		/// </summary>
		public int[][] table_set;					//	[店]の置いてあるテーブル: 場所ごとの家具セットID、-1はなし
		/// <summary>
		/// Rebuilt by SetHumanAppearData; OpenStores and ComeNewGuest read it right after
		/// refreshing it.
		/// </summary>
		public Vector[] appear_guest = new Vector[STORE_MAX];	//	[店]に来ることのできるお客さんのID(JInteger)
		public int btmBar_frame;					//	ゲーム画面の下のバーのアニメーションのフレーム

		//	店の記録を何もない状態に(Initから)
		void InitStoreMaps()
		{
			table_set = new int[STORE_MAX][];
			for( int loop1 = 0; loop1 < STORE_MAX; loop1++ )
			{
				table_set[loop1] = new int[0];
				appear_guest[loop1] = new Vector();
				AppData.GetInstance().ResetMap( loop1 );
			}
		}

		//	マップに置いてあるテーブルの家具セットID
		static int[] GetTableIds( Map map )
		{
			// One entry per table spot of the map, so the result lines up index by index with
			// setmath_node.
			int[] ret = new int[map.setmath_node.Length];
			for( int loop1 = 0; loop1 < ret.Length; loop1++ )
			{
				FurnitureSet fs = map.setmath_node[loop1].furniture_set;
				ret[loop1] = fs == null ? -1 : fs.id_;
			}
			return ret;
		}

		/**
		* 出店: 空いているスロットに店を開く
		*/
		public void AddNewStore( int slot, int storeId, int extendNum )
		{
			Store store = AppData.GetInstance().store_[storeId];
			store.SetExtendNum( extendNum );
			now_store[slot] = store;
			nowStoreNum++;
			// A newly opened store starts with no tables recorded for its slot.
			table_set[slot] = new int[0];
			AppData.GetInstance().ResetMap( slot );
		}

		/**
		* 移転: 店員、メニュー、テーブルが新しい場所へ移る。新しい場所の枠に入らない店員は控室へ、
		* メニューは手持ちへ、テーブルは倉庫へ
		*/
		public void MoveStore( int slot, int storeId )
		{
			AppData apdat = AppData.GetInstance();
			Store from = now_store[slot];
			Store to = apdat.store_[storeId];
			// The tables are read from the live map before ResetMap is called at the end, so
			// SetTable can later place them again from table_set.
			table_set[slot] = GetTableIds( apdat.GetMaps()[slot] );
			// Clerks at slot indexes from the destination's capacity upward go to the staff room.
			// With a destination kitchen capacity of 2, slots 0 and 1 stay in place and slot 2
			// onward is stocked.
			for( int loop1 = to.capa_kitNum_[to.extend_num]; loop1 < from.clerk_kitchen.Length; loop1++ )
			{
				ToStock( from.clerk_kitchen[loop1] );
			}
			for( int loop1 = to.capa_hallNum_[to.extend_num]; loop1 < from.clerk_hall.Length; loop1++ )
			{
				ToStock( from.clerk_hall[loop1] );
			}
			for( int loop1 = to.capa_menuNum_[to.extend_num]; loop1 < from.menu_set.Length; loop1++ )
			{
				// Dishes beyond the destination's menu capacity go back into the player's hand by
				// raising haveNum_.
				if( from.menu_set[loop1] != Menu.EMPTY_SLOT )apdat.menu_[from.menu_set[loop1]].haveNum_++;
			}
			to.clerk_kitchen = from.clerk_kitchen;
			to.clerk_hall = from.clerk_hall;
			to.menu_set = from.menu_set;
			to.acting_leaderInstructId_ = from.acting_leaderInstructId_;
			to.SetExtendNum( to.extend_num );
			// 元の場所は空き店舗に
			from.clerk_kitchen = new int[0];
			from.clerk_hall = new int[0];
			from.menu_set = new int[0];
			from.acting_leaderInstructId_ = -1;
			from.SetExtendNum( from.extend_num );
			now_store[slot] = to;
			apdat.ResetMap( slot );
		}

		//	店員を控室へ
		void ToStock( int clerkId )
		{
			// Empty slots hold SLOT_NONE and are skipped; a stocked clerk gets nowStoreIndex -1.
			if( clerkId == Store.SLOT_NONE )return;
			clerks_stock.AddElement( new JInteger( clerkId ) );
			AppData.GetInstance().clerkData_[clerkId].nowStoreIndex = -1;
		}

		/**
		* 増築: 店員とメニューの枠、テーブルの場所が増える
		*/
		public void ExtendStore( int slot )
		{
			AppData apdat = AppData.GetInstance();
			table_set[slot] = GetTableIds( apdat.GetMaps()[slot] );
			// The live tables are saved first, as in MoveStore, because the map is reset after the
			// extension level rises.
			now_store[slot].SetExtendNum( now_store[slot].extend_num + 1 );
			apdat.ResetMap( slot );
		}

		/**
		* プレイヤーの記録からマップにテーブルを置く。マップに場所のないテーブルは倉庫に戻す
		*/
		public void SetTable( Map map )
		{
			AppData apdat = AppData.GetInstance();
			int[] ids = table_set[map.map_id];
			for( int loop1 = 0; loop1 < ids.Length; loop1++ )
			{
				if( ids[loop1] == -1 )continue;
				// Recorded spots past the end of the map return their sets to stock; for example,
				// a record of 6 spots on a map with 4 returns spots 4 and 5.
				if( loop1 < map.setmath_node.Length )
				{
					map.setmath_node[loop1].furniture_set = apdat.furnitureSet_[ids[loop1]];
				}
				else
				{
					apdat.furnitureSet_[ids[loop1]].haveNum_++;
				}
			}
			// Re-reading the map trims table_set to the map's spots, so returned sets are not
			// returned a second time on the next call.
			table_set[map.map_id] = GetTableIds( map );
		}

		/**
		* 左右キーで店を選ぶ: 店のないスロットは飛ばす
		*/
		public int SelectMoveStoreIndex( int index )
		{
			Canvas canvas = Canvas.GetInstance();
			int add = 0;
			if( canvas.CheckKeyRepeat( Canvas.KEY_LEFT ) )
			{
				// Adding Length - 1 modulo Length steps one slot left without a negative index;
				// with 3 slots, index 0 goes to 2.
				add = now_store.Length - 1;
			}
			else if( canvas.CheckKeyRepeat( Canvas.KEY_RIGHT ) )
			{
				add = 1;
			}
			if( add == 0 )return index;
			// The loop stops only on a slot that holds a store, so at least one store must be
			// open.
			do
			{
				index = (index + add) % now_store.Length;
			}
			while( now_store[index] == null );
			return index;
		}

		/**
		* 店に来るお客さん: 世代ごとの人気(地域人口+店舗人気)が高いほど、その世代の8組の多くが来る
		*/
		public void SetHumanAppearData( int slot )
		{
			AppData apdat = AppData.GetInstance();
			Store.SetPopularEvaFromSubForm( slot );
			appear_guest[slot] = new Vector();
			for( int loop1 = 0; loop1 < apdat.guest_.Length; loop1++ )
			{
				Guest guest = apdat.guest_[loop1];
				int eva = Store.generation_eva[guest.generation_][0] + Store.generation_eva[guest.generation_][1];
				// The threshold is (id % 8) * 100 / 8, which gives 0, 12, 25, 37, 50, 62, 75 and
				// 87 for the eight guests of a generation. A popularity sum of 40 admits the four
				// whose id % 8 is 0 to 3.
				if( eva > guest.id_ % 8 * 100 / 8 )
				{
					appear_guest[slot].AddElement( new JInteger( guest.id_ ) );
				}
			}
		}

		/**
		* 収支グラフ: 今年の月ごとの収入-支出(-1は全店舗)、その絶対値の最小と最大
		*/
		public void SetStoreIncomeGraph( int slot )
		{
			// min starts at int.MaxValue and max at 0, so the first month sets both. If no store
			// is counted, both keep these values and the fix-ups below make the range 0..1.
			storeIncome_min = int.MaxValue;
			storeIncome_max = 0;
			for( int loop1 = 0; loop1 < STORE_MAX; loop1++ )
			{
				if( now_store[loop1] == null || (slot != -1 && slot != loop1) )continue;
				for( int loop2 = 0; loop2 < 12; loop2++ )
				{
					// Only this year's record ([0]) is used. A loss gives a negative bar value,
					// while the range is built from absolute values.
					int v = player_income[loop1][0][loop2][0] - player_income[loop1][0][loop2][1];
					storeIncome[loop1][loop2] = v;
					storeIncome_min = System.Math.Min( storeIncome_min, System.Math.Abs( v ) );
					storeIncome_max = System.Math.Max( storeIncome_max, System.Math.Abs( v ) );
				}
			}
			// みな同じ値なら棒は0から、みな0なら棒なし
			if( storeIncome_min >= storeIncome_max )storeIncome_min = 0;
			if( storeIncome_max == 0 )storeIncome_max = 1;
		}

		/**
		* ゲーム画面の下のバーのアニメーションを1フレーム進める(その上に開いたウィンドウの間も)
		*/
		public void Update_btmBar()
		{
			btmBar_frame++;
		}

		/**
		* 見出しに出す2人の店員(clerksの続いた2人)を選びなおす
		*/
		public void Update_subWinTopClerkId()
		{
			subWin_topClerkId = GameUtil.Random( clerks.Size() - 1 );
		}

		/**
		* 店舗情報の数: 食材発見、計画、テーブル発見、レシピ、客層、店員
		*/
		public void SetStoreInfoTopParam()
		{
			AppData apdat = AppData.GetInstance();
			for( int loop1 = 0; loop1 < storeInfoTop_param.Length; loop1++ ){ storeInfoTop_param[loop1] = 0; }
			for( int loop1 = 0; loop1 < apdat.food_.Length; loop1++ ){ if( apdat.food_[loop1].state_ != 0 )storeInfoTop_param[0]++; }
			for( int loop1 = 0; loop1 < apdat.mplan_.Length; loop1++ ){ if( apdat.mplan_[loop1].state_ != 0 )storeInfoTop_param[1]++; }
			bool[] found = GetFoundTables();
			for( int loop1 = 0; loop1 < found.Length; loop1++ ){ if( found[loop1] )storeInfoTop_param[2]++; }
			for( int loop1 = 0; loop1 < apdat.recipe_.Length; loop1++ ){ if( apdat.recipe_[loop1].state_ != 0 )storeInfoTop_param[3]++; }
			for( int loop1 = 0; loop1 < apdat.guest_.Length; loop1++ ){ if( apdat.guest_[loop1].state_ != 0 )storeInfoTop_param[4]++; }
			storeInfoTop_param[5] = clerks.Size();
		}

		//	持っている家具セット(倉庫にあるか、店に置いてある)。一度持てば倉庫か店に残る
		bool[] GetFoundTables()
		{
			AppData apdat = AppData.GetInstance();
			bool[] found = new bool[apdat.furnitureSet_.Length];
			Map[] maps = apdat.GetMaps();
			for( int loop1 = 0; loop1 < maps.Length; loop1++ )
			{
				// Maps of empty slots can be null and are skipped.
				if( maps[loop1] == null )continue;
				int[] ids = GetTableIds( maps[loop1] );
				for( int loop2 = 0; loop2 < ids.Length; loop2++ ){ if( ids[loop2] != -1 )found[ids[loop2]] = true; }
			}
			for( int loop1 = 0; loop1 < found.Length; loop1++ ){ if( apdat.furnitureSet_[loop1].haveNum_ > 0 )found[loop1] = true; }
			return found;
		}

		/**
		* 月末の机受け取り(63): まだ持ったことのない一番前の家具セットを倉庫に1つ、新規に。そのID、なければ-1
		*/
		public int GetNewTable()
		{
			AppData apdat = AppData.GetInstance();
			// IndexOf on the found array gives the lowest-numbered set never owned, or -1 when
			// every set is owned.
			int id = System.Array.IndexOf( GetFoundTables(), false );
			if( id == -1 )return -1;
			apdat.furnitureSet_[id].haveNum_++;
			apdat.furnitureSet_[id].new_ = true;
			return id;
		}

		/**
		* 一日の終わりの客受け取り(64): 店に来られるお客さんのうち、まだ来店していない1組を来店済みに。
		* そのID、なければ-1
		*/
		public int ComeNewGuest()
		{
			AppData apdat = AppData.GetInstance();
			for( int loop1 = 0; loop1 < STORE_MAX; loop1++ )
			{
				if( now_store[loop1] == null )continue;
				// appear_guest is refreshed for each open store before it is scanned, so the
				// result follows the current popularity. Stores are tried in slot order and the
				// first guest who has not visited yet wins.
				SetHumanAppearData( loop1 );
				for( int loop2 = 0; loop2 < appear_guest[loop1].Size(); loop2++ )
				{
					Guest guest = apdat.guest_[((JInteger)appear_guest[loop1].ElementAt( loop2 )).IntValue()];
					if( guest.state_ != 0 )continue;
					guest.state_ = 1;
					return guest.id_;
				}
			}
			return -1;
		}

		/**
		* 年の変わり目: 今年の収支と店の売上、来客数の記録を去年へ移し、今年は0から(月報は月ごとに今年の記録を見る)。
		* 今年の売上(全店舗)がこれまでの最高なら残す
		*/
		public void NextYear()
		{
			// Sales are summed in a long, so the twelve int months of every store can be added
			// without overflowing an int.
			long sales = 0;
			for( int loop1 = 0; loop1 < STORE_MAX; loop1++ )
			{
				for( int loop2 = 0; loop2 < 12; loop2++ ){ sales += player_income[loop1][0][loop2][0]; }
				// This year's arrays move to the last-year index by reference and a fresh zeroed
				// array replaces this year; the previous last year is dropped.
				player_income[loop1][1] = player_income[loop1][0];
				player_income[loop1][0] = JTool.MakeArray<int[][]>( new int[]{ 12, 2 } );
				player_restComeNum[loop1] = new int[12];
			}
			if( sales > player_yearhighIncome )player_yearhighIncome = sales;
			for( int loop1 = 0; loop1 < player_report.Length; loop1++ )
			{
				player_report[loop1][1] = player_report[loop1][0];
				player_report[loop1][0] = JTool.MakeArray<int[][]>( new int[]{ 12, 2 } );
			}
		}

		// -------------------------
		public const int TABLE_TURN = 3;			//	席の1つが1日に迎えるお客さん
		public const int CARRY_GUEST = 20;			//	ﾎｰﾙが一度に運べる皿1枚で1日にもてなせるお客さん
		public const int GUEST_VISIT = 2;			//	来られるお客さん1組が1日に来る回数
		public const int GUEST_EXP = 4;				//	店員の職業の経験値1になる、もてなしたお客さんの数
		// -------------------------

		/**
		* 一日の営業(一日の終わり): 開いている店ごとに、来られるお客さんのうち来店済みの人が順に、席(テーブルの人数 x TABLE_TURN)、
		* ﾎｰﾙが運べる皿(carryNum_ x CARRY_GUEST、ﾎｰﾙの速度の%増し、ｷｯﾁﾝに誰もいなければ0)、来店済みの人(x GUEST_VISIT)の一番少ない数だけ来る。
		* それぞれその日の店のマップのお客さんになり、メニューから好みに一番合う料理を注文して、出された料理の代金を
		* 払い(資金とmonth月の売上、来客数、ゲーム全体の売上)、店を評価する。店に置いた店員は、もてなしたお客さんGUEST_EXP人ごとに職業の経験値1を得る
		*/
		public void OpenStores( int month )
		{
			AppData apdat = AppData.GetInstance();
			RefreshStoreParam();
			for( int loop1 = 0; loop1 < STORE_MAX; loop1++ )
			{
				// Every slot's customer and dish lists are emptied, even for slots without a
				// store, before the store check.
				Vector humans = apdat.hm.humans_s[loop1];
				humans.RemoveAllElements();
				apdat.hm.dishes_s[loop1].RemoveAllElements();
				Store store = now_store[loop1];
				if( store == null )continue;
				SetHumanAppearData( loop1 );
				Vector seats = new Vector();
				SetMath[] spots = apdat.GetMaps()[loop1].setmath_node;
				for( int loop2 = 0; loop2 < spots.Length; loop2++ )
				{
					if( spots[loop2].furniture_set == null )continue;
					// A table of setSize_ seats is added that many times, so seats has one entry
					// per seat, each pointing at its spot.
					for( int loop3 = 0; loop3 < spots[loop2].furniture_set.setSize_; loop3++ ){ seats.AddElement( spots[loop2] ); }
				}
				Vector guests = new Vector();
				for( int loop2 = 0; loop2 < appear_guest[loop1].Size(); loop2++ )
				{
					JInteger id = (JInteger)appear_guest[loop1].ElementAt( loop2 );
					// Only guests who have already visited (state_ not 0) come on a normal day;
					// new ones become visited through ComeNewGuest or ComeGuestTask.
					if( apdat.guest_[id.IntValue()].state_ != 0 )guests.AddElement( id );
				}
				// For example, carryNum_ 2 and speed 30 give 2 * 20 * 130 / 100 = 52 customers the
				// hall can serve.
				int carry = store.carryNum_ * CARRY_GUEST * (100 + store.clerkParam_[ClerkData.PARAM_SPEED]) / 100;
				if( !System.Array.Exists( store.clerk_kitchen, clerkId => clerkId != Store.SLOT_NONE ) )carry = 0;
				// For example, 8 seats, carry 52 and 5 guests give min(24, 52, 10) = 10. With no
				// seats or no guests num is 0, so the modulo operations below never see a zero
				// size.
				int num = System.Math.Min( seats.Size() * TABLE_TURN, System.Math.Min( carry, guests.Size() * GUEST_VISIT ) );
				//	来店済みのお客さんが順に: 今年の来客数の続きから
				int turn = 0;
				// turn is the store's visit count this year, so each day continues the guest
				// rotation where the last day stopped.
				for( int loop2 = 0; loop2 < 12; loop2++ ){ turn += player_restComeNum[loop1][loop2]; }
				for( int loop2 = 0; loop2 < num; loop2++ )
				{
					Guest guest = apdat.guest_[((JInteger)guests.ElementAt( (turn + loop2) % guests.Size() )).IntValue()];
					Menu menu = GetLikeMenu( store, guest );
					// A store with no dishes set ends its day at the first customer.
					if( menu == null )break;
					// Seats are filled in order and reused once every seat has been taken, through
					// loop2 % seats.Size().
					Human h = apdat.hm.GetHumanFromId( loop1, apdat.hm.AddCustomer( loop1, guest.id_, (SetMath)seats.ElementAt( loop2 % seats.Size() ) ) );
					h.older_menu.AddElement( new int[]{ menu.id_, 1 } );
					apdat.hm.OlderDish( loop1, h.use_tableSetMath.index, menu.id_ );
					int price = menu.GetMenuPrice();
					apdat.save_.lngs[0] += price;
					player_income[loop1][0][month][0] += price;
					player_totalIncome += price;
					player_restComeNum[loop1][month]++;
					CustomerGetStoreEva( 1, h );
				}
				int[][] slots = { store.clerk_hall, store.clerk_kitchen };
				for( int loop2 = 0; loop2 < slots.Length; loop2++ )
				{
					for( int loop3 = 0; loop3 < slots[loop2].Length; loop3++ )
					{
						//	転職長が会いに来るのは一人ずつ: 極めた店員が出たら、残りの店員の経験値は次の日から
						if( slots[loop2][loop3] == Store.SLOT_NONE || jobMaster_clerkId != -1 )continue;
						// Experience is humans.Size() / GUEST_EXP with integer division; 10
						// customers give 2 and 3 customers give 0.
						apdat.clerkData_[slots[loop2][loop3]].AddJobExp( humans.Size() / GUEST_EXP );
					}
				}
			}
		}

		//	お客さんの好みに一番合う店のメニュー、メニューがなければnull
		static Menu GetLikeMenu( Store store, Guest guest )
		{
			Menu ret = null;
			int best = -1;
			for( int loop1 = 0; loop1 < store.menu_set.Length; loop1++ )
			{
				if( store.menu_set[loop1] == Menu.EMPTY_SLOT )continue;
				Menu menu = AppData.GetInstance().menu_[store.menu_set[loop1]];
				int score = GetLikeScore( guest, menu );
				// best starts at -1, so the first non-empty slot is always taken, even with score
				// 0. On a tie the earlier slot is kept.
				if( score > best ){ ret = menu; best = score; }
			}
			return ret;
		}

		//	料理がお客さんの好みの要素をどれだけ持つか(好みの重みの平均) 0..100
		static int GetLikeScore( Guest guest, Menu menu )
		{
			int like = 0;
			int value = 0;
			for( int loop1 = 0; loop1 < Menu.PARAM_NUM; loop1++ )
			{
				// Only positive weights count. Weights {3, 0, 1} with params {80, 50, 40} give
				// (240 + 40) / 4 = 70. With no positive weight the score is 0.
				if( guest.w_element_[loop1] <= 0 )continue;
				like += guest.w_element_[loop1];
				value += guest.w_element_[loop1] * menu.v_param_[loop1];
			}
			return like == 0 ? 0 : value / like;
		}

		/**
		* 月末の仕入れ: 店ごとに、メニューに置いた料理の仕入れ値(月)を資金から払い、month月の店の支出に付ける
		*/
		public void PayMenuCost( int month )
		{
			AppData apdat = AppData.GetInstance();
			for( int loop1 = 0; loop1 < STORE_MAX; loop1++ )
			{
				if( now_store[loop1] == null )continue;
				int[] menuSet = now_store[loop1].menu_set;
				for( int loop2 = 0; loop2 < menuSet.Length; loop2++ )
				{
					if( menuSet[loop2] == Menu.EMPTY_SLOT )continue;
					// The cost is charged for every filled menu slot each month, whatever the dish
					// sold.
					int cost = apdat.menu_[menuSet[loop2]].GetMenuCost();
					apdat.save_.lngs[0] -= cost;
					player_income[loop1][0][month][1] += cost;
				}
			}
		}

		/**
		* 計画で招いたお客さん(taskOpt_obj_)が計画の店に来て、テーブルのある一番前の場所に座り、来店済みになる。guest_taskはその計画。
		* 店のマップのお客さんの番号、テーブルがなければ-1
		*/
		public int ComeGuestTask( int planId )
		{
			AppData apdat = AppData.GetInstance();
			ManagePlan plan = apdat.mplan_[planId];
			SetMath[] spots = apdat.GetMaps()[plan.taskOpt_storeNumber_].setmath_node;
			// The guest takes the first spot that has a furniture set. guest_task and the visited
			// state are set only when such a spot is found.
			for( int loop1 = 0; loop1 < spots.Length; loop1++ )
			{
				if( spots[loop1].furniture_set == null )continue;
				guest_task = planId;
				apdat.guest_[plan.taskOpt_obj_].state_ = 1;
				return apdat.hm.AddCustomer( plan.taskOpt_storeNumber_, plan.taskOpt_obj_, spots[loop1] );
			}
			return -1;
		}

		/**
		* お客さんhの店への評価: 最後に出された料理num皿の、お客さんの好みの要素の強さ(好みの重みの平均)
		* 0..100。その最高点を残す
		*/
		public static void CustomerGetStoreEva( int num, Human h )
		{
			AppData apdat = AppData.GetInstance();
			Guest guest = apdat.guest_[h.data_index];
			int score = 0;
			int cnt = 0;
			// older_menu is walked from its newest entry backward, taking at most num dishes.
			for( int loop1 = h.older_menu.Size() - 1; loop1 >= 0 && cnt < num; loop1-- )
			{
				score += GetLikeScore( guest, apdat.menu_[((int[])h.older_menu.ElementAt( loop1 ))[0]] );
				cnt++;
			}
			// A customer with no orders leaves the high score unchanged.
			if( cnt == 0 )return;
			score /= cnt;
			if( score > guest.storeEva_highScore )guest.storeEva_highScore = score;
		}

		//	テーブルの保存(Serializeの最後)
		void SerializeTables( OutputStream os )
		{
			Map[] maps = AppData.GetInstance().GetMaps();
			for( int loop1 = 0; loop1 < STORE_MAX; loop1++ )
			{
				// The record is refreshed from the live map before writing, so placements made
				// since the last copy are saved; slots without a map keep their stored record.
				if( maps[loop1] != null )table_set[loop1] = GetTableIds( maps[loop1] );
				StreamUtil.WriteShort( os, (short)table_set[loop1].Length );
				for( int loop2 = 0; loop2 < table_set[loop1].Length; loop2++ )
				{
					StreamUtil.WriteShort( os, (short)table_set[loop1][loop2] );
				}
			}
		}

		//	テーブルの展開(Deserializeの最後)
		void DeserializeTables( InputStream stream )
		{
			for( int loop1 = 0; loop1 < STORE_MAX; loop1++ )
			{
				// Reads the same layout SerializeTables writes: for each store, a short count
				// followed by that many short ids.
				table_set[loop1] = new int[StreamUtil.ReadShort( stream )];
				for( int loop2 = 0; loop2 < table_set[loop1].Length; loop2++ )
				{
					table_set[loop1][loop2] = StreamUtil.ReadShort( stream );
				}
			}
		}

		public const int AREA_MOVE_TIME = 8;		//	周辺地域のスクロールのフレーム数

		/**
		* 周辺地域(52、53): 左右で場所(page_ = 店ID)を変える。変えると少しの間スクロールして、
		* その間(AREA_MOVE_CNTが0でない)は操作を受けない
		*/
		public void Area_update( SubForm sf )
		{
			if( AREA_MOVE_CNT != 0 )
			{
				// The counter moves one step toward zero per frame, starting from plus or minus
				// AREA_MOVE_TIME, and input is ignored until it reaches 0.
				AREA_MOVE_CNT -= AREA_MOVE_CNT > 0 ? 1 : -1;
				return;
			}
			Canvas canvas = Canvas.GetInstance();
			int num = AppData.GetInstance().store_.Length;
			if( canvas.CheckKeyRepeat( Canvas.KEY_LEFT ) )
			{
				// Adding num before the modulo wraps from the first place to the last without a
				// negative index.
				sf.page_ = (sf.page_ - 1 + num) % num;
				AREA_MOVE_CNT = -AREA_MOVE_TIME;
			}
			else if( canvas.CheckKeyRepeat( Canvas.KEY_RIGHT ) )
			{
				sf.page_ = (sf.page_ + 1) % num;
				AREA_MOVE_CNT = AREA_MOVE_TIME;
			}
		}

		/**
		* 周辺地域の画面: 場所の名前、持っている店か、増築、費用(52は計画で払う額)、世代ごとの地域人口
		*/
		public void Area_draw( Graphics g, SubForm sf )
		{
			AppData apdat = AppData.GetInstance();
			Store store = apdat.store_[sf.page_];
			apdat.DrawWindow( g, 216, 176, 0, MyFormBase.LT( "周辺地域 <0>/<1>", (sf.page_ + 1) + "\t" + apdat.store_.Length ) );
			apdat.DrawBox( g, 18, 60, 222, 212 );
			// スクロール中は来た方から入ってくる
			int x = 120 + AREA_MOVE_CNT * 100 / AREA_MOVE_TIME;
			g.SetColor( SubForm.SC_WINDOW_BLACK );
			g.DrawString( store.name_, x, 64, 2 );
			// A place that is not in now_store gives -1 and shows as vacant; otherwise the slot
			// number is shown counting from 1.
			int slot = System.Array.IndexOf( now_store, store );
			g.SetColor( SubForm.SC_WINDOW_BLUE );
			g.DrawString( slot == -1 ? MyFormBase.LT( "空き店舗" ) : MyFormBase.LT( "<0>号店", slot + 1 ), x, 80, 2 );

			int cost = store.cost_[store.extend_num];
			if( sf.type_ == SubForm.TYPE_AREA_INFO )
			{
				ManagePlan m_plan = apdat.mplan_[sf.mplan_index];
				// For plan task 12 the cost shown is that of the next extension level, with the
				// index capped at 2; for task 4 it is half.
				if( m_plan.task_ == 12 )cost = store.cost_[AppData.ClampMax( store.extend_num + 1, 2 )];
				if( m_plan.task_ == 4 )cost = cost / 2;
			}
			g.DrawString( "増築", 26, 98 );
			g.DrawString( "費用", 26, 114 );
			g.SetColor( SubForm.SC_WINDOW_BLACK );
			g.DrawString( MyFormBase.LT( "<0>/2", store.extend_num ), 214, 98, 4 );
			g.DrawString( MyFormBase.YEN( "円", cost ), 214, 114, 4 );

			g.SetColor( SubForm.SC_WINDOW_BLUE );
			g.DrawString( "地域人口", 120, 132, 2 );
			for( int loop1 = 0; loop1 < store.population_.Length; loop1++ )
			{
				int y = 148 + loop1 * 10;
				g.SetColor( SubForm.SC_WINDOW_BLACK );
				g.DrawString( Generation.NAME[loop1], 26, y );
				g.SetColor( Graphics.GetColorOfRGB( 170, 239, 170 ) );
				// Population 0..100 maps to a bar 0..90 pixels wide.
				g.FillRect( 90, y + 3, GameUtil.RateConvert( store.population_[loop1], 0, 100, 0, 90, true ), 4 );
				g.SetColor( SubForm.SC_WINDOW_BLACK );
				g.DrawString( "" + store.population_[loop1], 214, y, 4 );
			}

			surface.GameView.AddTouch( g, 1, 24, 62, apdat.resCom_.seb[28], 3, Canvas.CODE_LEFT );
			surface.GameView.AddTouch( g, 1, 206, 62, apdat.resCom_.seb[28], 0, Canvas.CODE_RIGHT );
			surface.GameView.AddTouch( 2 );
		}
	}
}
