/*
 * Holds the player's state as one lazily created instance plus static menu-development fields
 * shared with the windows. Init resets everything to empty. NewGame loads the tables, seeds the
 * save with starting money and the name, opens the first store, places the starting clerks and
 * serves the chosen cuisine. Serialize writes the player fields, then every data table in AppData,
 * then the table layouts. Deserialize reads the same sequence and needs the tables already loaded,
 * since it resolves ids into AppData's arrays. Both NewGame and Deserialize end by rebuilding
 * clerks and store parameters.
 */
using java.lang;
using java.util;
using java.io;
using bririlin.unity.util;
using main;

namespace data
{
	/// <summary>
	/// The player's state: stores, clerks, records and the state the windows share. Its tables'
	/// own state (menus, foods ...) is in AppData's data classes; this class saves both. Other
	/// parts of PlayerData are in PlayerData.*.cs, one for each part of the game.
	/// </summary>
	public partial class PlayerData
	{
		// -------------------------
		public const int STORE_MAX = 3;
		/// <summary>
		/// Starting funds, written to save_.lngs[0] by NewGame.
		/// </summary>
		public const long START_MONEY = 1000000;
		public const int FIRST_STORE = 0;			//	最初の店の場所(store_のID)
		public const int START_EXTENDABLE = 2;		//	最初の増築できる回数
		// -------------------------

		private static PlayerData instance_;

		public static bool DEBUG_MENU_OPEN = false;	//	デバッグ: 条件で隠れるメニューも出す
		// クリアポイントの項目 {名前, 単位}
		public static readonly string[][] CPOINT_STR = {
			new string[]{"総売上", "円"},
			new string[]{"店舗", "店"},
			new string[]{"店員", "人"},
			new string[]{"メニュー", "種"},
			new string[]{"レシピ", "種"},
			new string[]{"お客さん", "組"},
		};

		// メニュー開発
		public static int study_state;				//	0:なし、StudyState
		/// <summary>
		/// These development fields are static and shared by every caller; Init and Deserialize set
		/// them by hand.
		/// </summary>
		public static Menu menuDev_selectMenu;		//	元のメニュー
		public static ClerkData menuDev_selectClerk;	//	担当のシェフ
		/// <summary>
		/// Two food slots; ChangeStudyState(NONE) replaces them with empty ones.
		/// </summary>
		public static Food[] menuDev_selectFood = new Food[2];	//	使う食材
		public static int mdev_index;				//	開発ウィンドウの選択行
		public static int[] mdev_graphParam1 = new int[Menu.PARAM_NUM];
		public static int[] mdev_graphParam2 = new int[Menu.PARAM_NUM];
		public static Menu develFinsh_menu = new Menu();	//	開発の結果
		public static Menu menu_stren = new Menu();			//	強化の結果

		// 店と店員
		public Store[] now_store;					//	持っている店(store_と同じもの)、nullは空き
		/// <summary>
		/// Kept in step with now_store by AddNewStore, NewGame and Deserialize.
		/// </summary>
		public int nowStoreNum;						//	店の数
		public Vector clerks;						//	雇っている店員のID(JInteger)
		public Vector clerks_stock;					//	控室の店員のID(JInteger)
		public Vector clerkM_menu;					//	店員マネージャーの行 int[2]
		public int s1_clerkId;						//	つかんでいる店員
		public int s1_page;
		public int s1_page2;
		public int s1_aryIndex;
		public int clerk_skillSet_index;			//	変更中のスキル枠
		public int extendable_num_;					//	増築できる回数
		public int subWin_topClerkId;				//	見出しに出す2人の店員の先頭(clerksの位置)
		public int initMenuSelect_;					//	新規ゲームの最初のメニュー 0..3
		public int[] reform_index = new int[3];		//	改装で選んでいるレイアウト
		/// <summary>
		/// Counts from plus or minus AREA_MOVE_TIME toward 0 while the area view slides.
		/// </summary>
		public int AREA_MOVE_CNT;					//	周辺地域のスクロール中
		public int flg_androidAddEvent;				//	一度だけのヒント
		public int flg_storePopularOver50;			//	人気50を越えた世代のビット
		public bool flg_seeMenuSelectWindow;
		public int guest_task;						//	常連のお客さんの経営計画ID
		public int subWindow_recipeSelect_;

		// 記録
		public int[][][][] player_income;			//	[店][0 今年 1 去年][月][0 収入 1 支出]
		public int[][][][] player_report;			//	[項目][0 今年 1 去年][月][0 収入 1 支出]
		public int[][] player_restComeNum;			//	[店][月] 来店数
		public long player_yearhighIncome;			//	年間売上の最高
		public long player_totalIncome;				//	ゲーム全体の売上
		/// <summary>
		/// Filled by SetStoreIncomeGraph, which also sets the min and max of the absolute monthly
		/// values below.
		/// </summary>
		public int[][] storeIncome;					//	グラフ用 [店][月]
		public int storeIncome_min;
		public int storeIncome_max;
		public int[] storeInfoTop_param = new int[6];
		public long[][] clear_point;				//	[項目][0 値 1 ポイント]

		// メニュー開発
		public Menu mdev_expect = new Menu();		//	開発の予想
		public int[] menuDev_scrollValue = new int[4];
		public string shef_comment;
		public int study_pt;						//	0..10000
		public int study_pt_taste;					//	x1000
		public int study_pt_charm;					//	x1000

		// 食材
		public Vector pumpkin_sellItem;				//	パンプキン商会の品 int[]{食材ID, 在庫}
		public int selectFs_index;
		public int selectFs_conquestIndex;
		public int fs_end;
		public long[] getFsItem_now = new long[3];	//	見つけた 食材、メニュー、お金
		public string[] fs_str;
		public int[] fs_strCnt;
		public Vector fs_ary;

		public static PlayerData GetInstance()
		{
			// Created on first use and initialised once; later calls return the same object.
			if( instance_ == null )
			{
				instance_ = new PlayerData();
				instance_.Init();
			}
			return instance_;
		}

		/**
		* 何もない状態にする
		*/
		public void Init()
		{
			// The static development state is reset here too, since it lives outside the instance.
			study_state = 0;
			menuDev_selectMenu = null;
			menuDev_selectClerk = null;
			menuDev_selectFood = new Food[2];
			flg_seeMenuSelectWindow = false;

			now_store = new Store[STORE_MAX];
			nowStoreNum = 0;
			clerks = new Vector();
			clerks_stock = new Vector();
			clerkM_menu = new Vector();
			s1_clerkId = -1;
			extendable_num_ = 0;
			subWin_topClerkId = 0;
			flg_androidAddEvent = 0;
			flg_storePopularOver50 = 0;
			// These nested arrays are built with the given dimensions. ReadTable relies on this
			// shape because it fills existing arrays instead of creating them.
			player_income = JTool.MakeArray<int[][][][]>(new int[]{STORE_MAX, 2, 12, 2});
			player_report = JTool.MakeArray<int[][][][]>(new int[]{5, 2, 12, 2});
			player_restComeNum = JTool.MakeArray<int[][]>(new int[]{STORE_MAX, 12});
			player_yearhighIncome = 0;
			player_totalIncome = 0;
			storeIncome = JTool.MakeArray<int[][]>(new int[]{STORE_MAX, 12});
			clear_point = JTool.MakeArray<long[][]>(new int[]{6, 2});
			study_pt = 0;
			study_pt_taste = 0;
			study_pt_charm = 0;
			pumpkin_sellItem = new Vector();
			fs_ary = new Vector();
			InitStoreMaps();
		}

		/**
		* 新規ゲーム: 表を初めの状態にして、最初の店、最初の店員、選んだ最初のメニュー
		*/
		public void NewGame( string name )
		{
			AppData apdat = AppData.GetInstance();
			// The tables and save data are replaced before Init. Init runs before the first store
			// is set, because Init empties now_store.
			apdat.LoadTables();
			apdat.save_ = new SaveData( AppData.SAVE_INTS, AppData.SAVE_LNGS, AppData.SAVE_STRS );
			apdat.save_.lngs[0] = START_MONEY;
			apdat.save_.strs[0] = name;
			Init();
			// Init sets extendable_num_ to 0, so START_EXTENDABLE is applied afterward.
			extendable_num_ = START_EXTENDABLE;
			Refresh_pumpkin();

			Store store = apdat.store_[FIRST_STORE];
			now_store[0] = store;
			nowStoreNum = 1;

			for( int loop1 = 0; loop1 < apdat.clerkData_.Length; loop1++ )
			{
				ClerkData clerk = apdat.clerkData_[loop1];
				clerk.NewGame();
				// Every clerk gets NewGame(), but only clerks with FLG_INIT start hired.
				if( !BitUtil.Check( clerk.flag_, ClerkData.FLG_INIT ) )continue;

				clerks.AddElement( new JInteger( clerk.id_ ) );
				// A kitchen job takes a kitchen slot, any other a hall slot; without a free one the
				// clerk waits in the staff room.
				bool kitchen = BitUtil.Check( clerk.job_.flag_, 2 );
				int[] slots = kitchen ? store.clerk_kitchen : store.clerk_hall;
				// IndexOf finds the first free slot (SLOT_NONE); -1 means the store has no free
				// slot for that post.
				int slot = System.Array.IndexOf( slots, Store.SLOT_NONE );
				if( slot == -1 )
				{
					clerks_stock.AddElement( new JInteger( clerk.id_ ) );
					clerk.nowStoreIndex = -1;
					continue;
				}
				slots[slot] = clerk.id_;
				// jobInfo_ is 2 for a kitchen post and 1 for the hall.
				clerk.jobInfo_ = kitchen ? 2 : 1;
				clerk.nowStoreIndex = 0;
			}

			// The dishes of the chosen cuisine: known, one each, served in the first store.
			int bit = 1 << (1 + initMenuSelect_);
			int set = 0;
			for( int loop1 = 0; loop1 < apdat.menu_.Length; loop1++ )
			{
				Menu menu = apdat.menu_[loop1];
				if( !BitUtil.Check( menu.flag_, bit ) )continue;
				menu.state_ = 1;
				// Dishes fill the first store's menu slots in table order; those beyond its slot
				// count go into hand through haveNum_.
				if( set < store.menu_set.Length )
				{
					store.menu_set[set++] = menu.id_;
				}
				else
				{
					menu.haveNum_++;
				}
			}
			// Called after placement and menu setup, as Deserialize does after loading.
			apdat.hm.InitClerks();
			RefreshStoreParam();
		}

		//	データの保存
		public void Serialize( OutputStream os )
		{
			AppData apdat = AppData.GetInstance();
			for( int loop1 = 0; loop1 < now_store.Length; loop1++ )
			{
				// Each slot is written as its store id, or -1 when empty.
				StreamUtil.WriteShort( os, (short)(now_store[loop1] == null ? -1 : now_store[loop1].id_) );
			}
			WriteIds( os, clerks );
			WriteIds( os, clerks_stock );
			StreamUtil.WriteShort( os, (short)extendable_num_ );
			StreamUtil.WriteInt( os, flg_androidAddEvent );
			StreamUtil.WriteInt( os, flg_storePopularOver50 );
			for( int loop1 = 0; loop1 < player_income.Length; loop1++ ){ WriteTable( os, player_income[loop1] ); }
			for( int loop1 = 0; loop1 < player_report.Length; loop1++ ){ WriteTable( os, player_report[loop1] ); }
			for( int loop1 = 0; loop1 < player_restComeNum.Length; loop1++ )
			{
				for( int loop2 = 0; loop2 < player_restComeNum[loop1].Length; loop2++ )
				{
					StreamUtil.WriteInt( os, player_restComeNum[loop1][loop2] );
				}
			}
			StreamUtil.WriteLong( os, player_yearhighIncome );
			StreamUtil.WriteLong( os, player_totalIncome );
			StreamUtil.WriteShort( os, (short)pumpkin_sellItem.Size() );
			for( int loop1 = 0; loop1 < pumpkin_sellItem.Size(); loop1++ )
			{
				int[] item = (int[])pumpkin_sellItem.ElementAt( loop1 );
				StreamUtil.WriteShort( os, (short)item[0] );
				StreamUtil.WriteShort( os, (short)item[1] );
			}
			// The development state is saved with null references written as -1.
			StreamUtil.WriteShort( os, (short)study_state );
			StreamUtil.WriteShort( os, (short)(menuDev_selectMenu == null ? -1 : menuDev_selectMenu.id_) );
			StreamUtil.WriteShort( os, (short)(menuDev_selectClerk == null ? -1 : menuDev_selectClerk.id_) );
			for( int loop1 = 0; loop1 < menuDev_selectFood.Length; loop1++ )
			{
				StreamUtil.WriteShort( os, (short)(menuDev_selectFood[loop1] == null ? -1 : menuDev_selectFood[loop1].id_) );
			}
			StreamUtil.WriteInt( os, study_pt );
			StreamUtil.WriteInt( os, study_pt_taste );
			StreamUtil.WriteInt( os, study_pt_charm );

			// The table order here must match Deserialize exactly, since the stream carries no
			// tags.
			for( int loop1 = 0; loop1 < apdat.menu_.Length; loop1++ ){ apdat.menu_[loop1].Serialize( os ); }
			for( int loop1 = 0; loop1 < apdat.food_.Length; loop1++ ){ apdat.food_[loop1].Serialize( os ); }
			for( int loop1 = 0; loop1 < apdat.job_.Length; loop1++ ){ apdat.job_[loop1].Serialize( os ); }
			for( int loop1 = 0; loop1 < apdat.clerkData_.Length; loop1++ ){ apdat.clerkData_[loop1].Serialize( os ); }
			for( int loop1 = 0; loop1 < apdat.guest_.Length; loop1++ ){ apdat.guest_[loop1].Serialize( os ); }
			for( int loop1 = 0; loop1 < apdat.recipe_.Length; loop1++ ){ apdat.recipe_[loop1].Serialize( os ); }
			for( int loop1 = 0; loop1 < apdat.furnitureSet_.Length; loop1++ ){ apdat.furnitureSet_[loop1].Serialize( os ); }
			for( int loop1 = 0; loop1 < apdat.store_.Length; loop1++ ){ apdat.store_[loop1].Serialize( os ); }
			for( int loop1 = 0; loop1 < apdat.mplan_.Length; loop1++ ){ apdat.mplan_[loop1].Serialize( os ); }
			for( int loop1 = 0; loop1 < apdat.fs_.Length; loop1++ ){ apdat.fs_[loop1].Serialize( os ); }
			// The table layouts come last, and DeserializeTables reads them at the same point.
			SerializeTables( os );
		}

		//	データの展開 (表は読み直してあること)
		public void Deserialize( InputStream stream )
		{
			AppData apdat = AppData.GetInstance();
			// Init supplies fresh empty vectors and correctly shaped arrays for the reads below.
			Init();
			int[] storeIds = new int[now_store.Length];
			for( int loop1 = 0; loop1 < storeIds.Length; loop1++ )
			{
				// Store ids are kept aside and resolved only after store_ has been read, so
				// now_store points at the loaded Store objects.
				storeIds[loop1] = StreamUtil.ReadShort( stream );
			}
			ReadIds( stream, clerks );
			ReadIds( stream, clerks_stock );
			extendable_num_ = StreamUtil.ReadShort( stream );
			flg_androidAddEvent = StreamUtil.ReadInt( stream );
			flg_storePopularOver50 = StreamUtil.ReadInt( stream );
			for( int loop1 = 0; loop1 < player_income.Length; loop1++ ){ ReadTable( stream, player_income[loop1] ); }
			for( int loop1 = 0; loop1 < player_report.Length; loop1++ ){ ReadTable( stream, player_report[loop1] ); }
			for( int loop1 = 0; loop1 < player_restComeNum.Length; loop1++ )
			{
				for( int loop2 = 0; loop2 < player_restComeNum[loop1].Length; loop2++ )
				{
					player_restComeNum[loop1][loop2] = StreamUtil.ReadInt( stream );
				}
			}
			player_yearhighIncome = StreamUtil.ReadLong( stream );
			player_totalIncome = StreamUtil.ReadLong( stream );
			// The shop list is read as pairs of shorts, food id then stock, matching Serialize.
			int num = StreamUtil.ReadShort( stream );
			for( int loop1 = 0; loop1 < num; loop1++ )
			{
				int foodId = StreamUtil.ReadShort( stream );
				pumpkin_sellItem.AddElement( new int[]{ foodId, StreamUtil.ReadShort( stream ) } );
			}
			study_state = StreamUtil.ReadShort( stream );
			int id = StreamUtil.ReadShort( stream );
			// An id of -1 restores null; any other id indexes AppData's tables directly.
			menuDev_selectMenu = id == -1 ? null : apdat.menu_[id];
			id = StreamUtil.ReadShort( stream );
			menuDev_selectClerk = id == -1 ? null : apdat.clerkData_[id];
			for( int loop1 = 0; loop1 < menuDev_selectFood.Length; loop1++ )
			{
				id = StreamUtil.ReadShort( stream );
				menuDev_selectFood[loop1] = id == -1 ? null : apdat.food_[id];
			}
			study_pt = StreamUtil.ReadInt( stream );
			study_pt_taste = StreamUtil.ReadInt( stream );
			study_pt_charm = StreamUtil.ReadInt( stream );

			for( int loop1 = 0; loop1 < apdat.menu_.Length; loop1++ ){ apdat.menu_[loop1].Deserialize( stream ); }
			for( int loop1 = 0; loop1 < apdat.food_.Length; loop1++ ){ apdat.food_[loop1].Deserialize( stream ); }
			for( int loop1 = 0; loop1 < apdat.job_.Length; loop1++ ){ apdat.job_[loop1].Deserialize( stream ); }
			for( int loop1 = 0; loop1 < apdat.clerkData_.Length; loop1++ ){ apdat.clerkData_[loop1].Deserialize( stream ); }
			for( int loop1 = 0; loop1 < apdat.guest_.Length; loop1++ ){ apdat.guest_[loop1].Deserialize( stream ); }
			for( int loop1 = 0; loop1 < apdat.recipe_.Length; loop1++ ){ apdat.recipe_[loop1].Deserialize( stream ); }
			for( int loop1 = 0; loop1 < apdat.furnitureSet_.Length; loop1++ ){ apdat.furnitureSet_[loop1].Deserialize( stream ); }
			for( int loop1 = 0; loop1 < apdat.store_.Length; loop1++ ){ apdat.store_[loop1].Deserialize( stream ); }
			for( int loop1 = 0; loop1 < apdat.mplan_.Length; loop1++ ){ apdat.mplan_[loop1].Deserialize( stream ); }
			for( int loop1 = 0; loop1 < apdat.fs_.Length; loop1++ ){ apdat.fs_[loop1].Deserialize( stream ); }

			for( int loop1 = 0; loop1 < storeIds.Length; loop1++ )
			{
				if( storeIds[loop1] == -1 )continue;
				now_store[loop1] = apdat.store_[storeIds[loop1]];
				// nowStoreNum is rebuilt from the non-empty slots instead of being saved.
				nowStoreNum++;
			}
			DeserializeTables( stream );
			apdat.hm.InitClerks();
			RefreshStoreParam();
		}

		static void WriteIds( OutputStream os, Vector ids )
		{
			// A short count followed by one short per id.
			StreamUtil.WriteShort( os, (short)ids.Size() );
			for( int loop1 = 0; loop1 < ids.Size(); loop1++ )
			{
				StreamUtil.WriteShort( os, (short)((JInteger)ids.ElementAt( loop1 )).IntValue() );
			}
		}

		static void ReadIds( InputStream stream, Vector ids )
		{
			int num = StreamUtil.ReadShort( stream );
			for( int loop1 = 0; loop1 < num; loop1++ )
			{
				ids.AddElement( new JInteger( StreamUtil.ReadShort( stream ) ) );
			}
		}

		// [year][month][income/expense]
		static void WriteTable( OutputStream os, int[][][] table )
		{
			// Writes every month of one year, then the next, each as income then expense ints;
			// ReadTable follows the same order.
			for( int loop1 = 0; loop1 < table.Length; loop1++ )
			{
				for( int loop2 = 0; loop2 < table[loop1].Length; loop2++ )
				{
					StreamUtil.WriteInt( os, table[loop1][loop2][0] );
					StreamUtil.WriteInt( os, table[loop1][loop2][1] );
				}
			}
		}

		/// <summary>
		/// Fills the given arrays in place, so they must already have the shape being read.
		/// </summary>
		static void ReadTable( InputStream stream, int[][][] table )
		{
			for( int loop1 = 0; loop1 < table.Length; loop1++ )
			{
				for( int loop2 = 0; loop2 < table[loop1].Length; loop2++ )
				{
					table[loop1][loop2][0] = StreamUtil.ReadInt( stream );
					table[loop1][loop2][1] = StreamUtil.ReadInt( stream );
				}
			}
		}
	}
}
