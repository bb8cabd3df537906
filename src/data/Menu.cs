/*
 * Holds one menu dish, plus the shared tables and scratch data used by development, strengthening,
 * store placement and serving to clerks. Taste and charm are kept times 1000 and feed the sell
 * price, while the eight elements run 0..100. The Create methods build a preview into a separate
 * result Menu copied from the source. The End_setValue methods later copy chosen parts of that
 * preview back into the real menu. SetMenuSet and RemoveMenuSet move dishes between the held count
 * and a store's slots.
 */
using java.lang;
using java.util;
using java.io;
using bririlin.unity.util;
using main;

namespace data
{
	public class Menu : BaseData
	{
		// -------------------------
		public const int PARAM_NUM = 8;			//	v_param_の数(健康、頭脳、食感、香り、豪華、ボリューム、希少、カリスマ)
		public const int EMPTY_SLOT = 99;		//	menu_setの空き
		// -------------------------

		// カテゴリー0は全部を並べるタブ(選択ウィンドウが0にも全部を入れる)、メニューと食材は1から
		public static readonly string[] CATEGORY_M_NAME = {
			"すべて", "和食", "中華", "洋食", "軽食", "デザート・ドリンク"
		};
		public static readonly string[] CATEGORY_F_NAME = {
			"すべて", "野菜・果物", "肉", "魚介", "穀物", "乳製品", "調味料", "珍味"
		};
		// COMPATIBILITY_MENUFOODの値 0..4 の表示
		public static readonly string[] MATCH_STR = {
			"最悪", "いまいち", "普通", "良い", "最高"
		};
		// 店員にメニューを振る舞った時の台詞: 0 提供、1 変化なし、2 小さく上がった、3 大きく上がった
		public static readonly string[] MENUPROVIDE_MEM = {
			"いただきます!", "ごちそうさまでした", "おいしい!", "最高においしい!"
		};
		// 振る舞いの結果: [0] 上がったパラメータ、[1] 店員ID、[2] 上がった量
		public static int[] MENUPROVIDE_UPPARAM = new int[3];

		// [menu id][food id] 相性 0..4、各メニューの行はLoadで読む
		public static int[][] COMPATIBILITY_MENUFOOD;

		// サブウィンドウ間で受け渡す一時データ
		public static int menuSet_index;
		public static int menuSet_storeIndex;
		public static int menuStren_foodId;
		public static Vector[] subwin_disp;
		public static Vector[] subwin_dispAll;
		public static Vector[] copy_disp;
		public static Vector[] public_disp;
		public static int[] subwin_categoryId;

		public string name_;				//	名前
		public int icon_;					//	アイコン
		public int category_;				//	カテゴリー
		public int rank_;					//	ランク(星)
		public int price_;					//	基本価格
		public int cost_;					//	仕入れ値(価格の%)
		public string en_explain_;			//	説明
		public int state_;					//	0:未発見 1:発見
		public bool new_;					//	新規かどうか
		public int haveNum_;				//	所持数(店に置いていない分)
		public int menu_taste_;				//	味 x1000
		public int menu_charm_;				//	魅力 x1000
		public int[] v_param_ = new int[PARAM_NUM];	//	要素 0..100
		public int devel_num_;				//	開発した回数

		public Menu()
		{
		}

		public Menu( int no, string src )
		{
			Load( no, src );
		}

		//	データロード
		// Columns: id, name, icon, category, rank, price, cost %, taste, charm, 8 params (a,b,..),
		// flag, compatibility with each food (one digit 0..4 per food id), explain.
		public void Load( int no, string src )
		{
			int idx = 0;
			string[] wval = StringUtil.Split( src, "\t" );
			id_ = JInteger.ParseInt(wval[idx++]);
			name_ = wval[idx++];
			icon_ = JInteger.ParseInt(wval[idx++]);
			category_ = JInteger.ParseInt(wval[idx++]);
			rank_ = JInteger.ParseInt(wval[idx++]);
			price_ = JInteger.ParseInt(wval[idx++]);
			cost_ = JInteger.ParseInt(wval[idx++]);
			menu_taste_ = JInteger.ParseInt(wval[idx++]) * 1000;
			menu_charm_ = JInteger.ParseInt(wval[idx++]) * 1000;
			v_param_ = ParseInts( wval[idx++] );
			flag_ = JInteger.ParseInt(wval[idx++]);
			string wB = wval[idx++];
			// Each character is one digit per food id. For example, "3402" makes food 0 good, food
			// 1 best, food 2 worst and food 3 normal by MATCH_STR. COMPATIBILITY_MENUFOOD must
			// already have a slot for this id.
			int[] compat = new int[wB.Length];
			for( int loop1 = 0; loop1 < compat.Length; loop1++ )
			{
				compat[loop1] = wB[loop1] - '0';
			}
			COMPATIBILITY_MENUFOOD[id_] = compat;
			en_explain_ = wval[idx++];
		}

		/// <summary>
		/// Price in yen: each point of taste and charm adds 1% to the base price, e.g. base 1000
		/// with taste 30 and charm 20 gives 1500.
		/// </summary>
		public int GetMenuPrice()
		{
			// Taste and charm are already times 1000, so 100000 stands for 100%. The long keeps
			// price_ times the sum from overflowing an int.
			return (int)((long)price_ * (100000 + menu_taste_ + menu_charm_) / 100000);
		}

		//	月の仕入れ値
		public int GetMenuCost()
		{
			// For example, a price of 1500 with cost_ 30 gives 450.
			return GetMenuPrice() * cost_ / 100;
		}

		static readonly int[] PRICE_GRADE = { 1000, 3000, 8000, 20000 };
		static readonly int[] PARAM_GRADE = { 20000, 40000, 60000, 80000 };

		//	価格の評価 0..4
		public static int GetPriceGrade( int price )
		{
			return GetGrade( price, PRICE_GRADE );
		}

		//	味、魅力(x1000)の評価 0..4
		public static int GetMenuPGrade( int value )
		{
			return GetGrade( value, PARAM_GRADE );
		}

		static int GetGrade( int value, int[] border )
		{
			int grade = 0;
			// Counts how many borders the value reaches. For example, a price of 3000 gives grade
			// 2, 999 gives 0, and anything at or above the last border gives 4.
			while( grade < border.Length && value >= border[grade] )
			{
				grade++;
			}
			return grade;
		}

		//	データの保存
		public void Serialize( OutputStream os )
		{
			StreamUtil.WriteShort( os, (short)state_);
			StreamUtil.WriteBoolean( os, new_);
			StreamUtil.WriteShort( os, (short)haveNum_);
			StreamUtil.WriteInt( os, menu_taste_);
			StreamUtil.WriteInt( os, menu_charm_);
			// Each element is saved as a short and read back in the same order, so v_param_ must
			// already have its length when Deserialize runs.
			for(int loop1=0; loop1<v_param_.Length; loop1++)
			{
				StreamUtil.WriteShort( os, (short)v_param_[loop1]);
			}
			StreamUtil.WriteShort( os, (short)devel_num_);
		}

		//	データの展開
		public void Deserialize( InputStream stream )
		{
			state_ = StreamUtil.ReadShort( stream );
			new_ = StreamUtil.ReadBoolean( stream );
			haveNum_ = StreamUtil.ReadShort( stream );
			menu_taste_ = StreamUtil.ReadInt( stream );
			menu_charm_ = StreamUtil.ReadInt( stream );
			for(int loop1=0; loop1<v_param_.Length; loop1++)
			{
				v_param_[loop1] = StreamUtil.ReadShort( stream );
			}
			devel_num_ = StreamUtil.ReadShort( stream );
		}

		// -------------------------------------------------------- 開発、強化、メニュー設定

		// 相性(COMPATIBILITY_MENUFOODの値 0..4)ごとの食材の星1つの効き: 最悪は下がり、いまいちは変わらない
		public static readonly int[] MATCH_UP = { -1, 0, 1, 2, 3 };
		// 食材のカテゴリーが上げる要素: 野菜・果物 健康、肉 ボリューム、魚介 頭脳、穀物 食感、乳製品 豪華、
		// 調味料 香り、珍味 希少(0のタブに食材はない)
		public static readonly int[] FOOD_PARAM = { 0, 0, 5, 1, 2, 4, 3, 6 };
		public const int PARAM_CHARISMA = 7;
		public const int PARAM_MAX = 100;
		public const int VALUE_MAX = 999000;		//	味、魅力の上限 x1000

		//	全部の値を写す(結果用のメニューに)
		static void Copy( Menu src, Menu dst )
		{
			dst.id_ = src.id_;
			dst.flag_ = src.flag_;
			dst.name_ = src.name_;
			dst.icon_ = src.icon_;
			dst.category_ = src.category_;
			dst.rank_ = src.rank_;
			dst.price_ = src.price_;
			dst.cost_ = src.cost_;
			dst.en_explain_ = src.en_explain_;
			dst.state_ = src.state_;
			dst.new_ = src.new_;
			dst.haveNum_ = src.haveNum_;
			dst.menu_taste_ = src.menu_taste_;
			dst.menu_charm_ = src.menu_charm_;
			// Elements are copied into dst's existing array, so later edits to the preview do not
			// reach the source's array.
			JSystem.Arraycopy( src.v_param_, 0, dst.v_param_, 0, PARAM_NUM );
			dst.devel_num_ = src.devel_num_;
		}

		// 食材1つ分: 相性 x 星 で味(2)、魅力(1)、食材のカテゴリーの要素(5)とカリスマ(2)が動く。
		// 例: 相性「良い」の星2つは味+4、魅力+2、要素+10、カリスマ+4
		static void AddFood( Menu menu, Food food )
		{
			if( food == null )return;
			// A worst match makes up negative, which lowers every value. All results are clamped:
			// taste and charm to 0..999000, elements to 0..100.
			int up = MATCH_UP[COMPATIBILITY_MENUFOOD[menu.id_][food.id_]] * food.star_;
			menu.menu_taste_ = AppData.Clamp( menu.menu_taste_ + up * 2000, 0, VALUE_MAX );
			menu.menu_charm_ = AppData.Clamp( menu.menu_charm_ + up * 1000, 0, VALUE_MAX );
			// FOOD_PARAM maps a food category to an element index; for example, category 2 raises
			// element 5.
			int k = FOOD_PARAM[food.category_];
			menu.v_param_[k] = AppData.Clamp( menu.v_param_[k] + up * 5, 0, PARAM_MAX );
			menu.v_param_[PARAM_CHARISMA] = AppData.Clamp( menu.v_param_[PARAM_CHARISMA] + up * 2, 0, PARAM_MAX );
		}

		/**
		* 開発の完成予想をretに作る(毎フレーム呼ばれる、ret以外は変えない): 元のメニューに2つの食材と
		* 担当シェフ(PlayerData.menuDev_selectClerk)の調理で味が 調理/50、研究で魅力が 研究/10 上がる
		*/
		public static void CreateFinishMenu( Menu menu, Menu ret, Food food1, Food food2 )
		{
			Copy( menu, ret );
			AddFood( ret, food1 );
			AddFood( ret, food2 );
			// With no chef picked, the preview has only the food effects. For example, a chef with
			// cook 100 and study 50 adds 2000 taste (2 shown) and 5000 charm (5 shown).
			ClerkData chef = PlayerData.menuDev_selectClerk;
			if( chef != null )
			{
				ret.menu_taste_ = AppData.Clamp( ret.menu_taste_ + chef.disp_v[ClerkData.PARAM_COOK] * 20, 0, VALUE_MAX );
				ret.menu_charm_ = AppData.Clamp( ret.menu_charm_ + chef.disp_v[ClerkData.PARAM_STUDY] * 100, 0, VALUE_MAX );
			}
		}

		/**
		* 研究が終わった時の結果をretに作る: 要素は食材から、味と魅力は開発を始めた時に決めた値
		* (PlayerData.study_pt_taste、study_pt_charm)
		*/
		public static void CookStart_setValue( Menu menu, Menu ret, Food food1, Food food2 )
		{
			CreateFinishMenu( menu, ret, food1, food2 );
			PlayerData p_data = PlayerData.GetInstance();
			// Replaces the previewed taste and charm with the values stored when development
			// began, keeping only the element changes from the foods.
			ret.menu_taste_ = p_data.study_pt_taste;
			ret.menu_charm_ = p_data.study_pt_charm;
		}

		/**
		* 開発の結果をメニューに入れる、開発の回数+1。flgがfalseなら味と魅力は呼び出し側が入れる
		*/
		public static void CookEnd_setValue( Menu src, Menu dst, bool flg )
		{
			JSystem.Arraycopy( src.v_param_, 0, dst.v_param_, 0, PARAM_NUM );
			if( flg )
			{
				dst.menu_taste_ = src.menu_taste_;
				dst.menu_charm_ = src.menu_charm_;
			}
			// The development count rises whether or not taste and charm were copied.
			dst.devel_num_++;
		}

		/**
		* 食材1つでの強化の結果をretに作る(シェフは関わらない)
		*/
		public static void CreateFinishMenuStren( Menu menu, Menu ret, Food food )
		{
			Copy( menu, ret );
			AddFood( ret, food );
		}

		/**
		* 強化の結果をメニューに入れる。flgがfalseなら味と魅力はそのまま。
		* foodは使った食材で、在庫は選んだ時に減らしてある
		*/
		public static void MstrenEnd_setValue( Menu src, Menu dst, bool flg, Food food )
		{
			JSystem.Arraycopy( src.v_param_, 0, dst.v_param_, 0, PARAM_NUM );
			if( flg )
			{
				dst.menu_taste_ = src.menu_taste_;
				dst.menu_charm_ = src.menu_charm_;
			}
		}

		/**
		* 店のメニュー枠に置く: 在庫から1つ取り、前に置いてあったものは在庫に戻す
		*/
		public static void SetMenuSet( Store store, int index, Menu menu )
		{
			// Removing first returns any dish already in the slot, so putting one dish in place of
			// another keeps both held counts right.
			RemoveMenuSet( store, index );
			store.menu_set[index] = menu.id_;
			menu.haveNum_--;
		}

		/**
		* 店のメニュー枠を空ける: 置いてあったものは在庫に戻す
		*/
		public static void RemoveMenuSet( Store store, int index )
		{
			int id = store.menu_set[index];
			// An empty slot holds EMPTY_SLOT, so removing twice changes nothing.
			if( id == EMPTY_SLOT )return;
			AppData.GetInstance().menu_[id].haveNum_++;
			store.menu_set[index] = EMPTY_SLOT;
		}

		// 振る舞いで上がるもの(0 EXP、1 魅力、2 速度、3 調理)は料理の一番高い要素で決まる
		static readonly int[] PROVIDE_PARAM = { 2, 0, 3, 3, 1, 2, 0, 1 };
		/// <summary>
		/// Index 0 is -1 because EXP goes through AddJobExp instead of a parameter.
		/// </summary>
		static readonly int[] PROVIDE_CLERKPARAM = { -1, ClerkData.PARAM_CHARM, ClerkData.PARAM_SPEED, ClerkData.PARAM_COOK };

		/**
		* 店員にメニューを振る舞う: (味 + ランクx5)/10 だけ上げてMENUPROVIDE_UPPARAMに残す(能力は表示の値の上がり)。
		* EXPは今の職業に入る(ClerkData.AddJobExp)
		*/
		public static void MenuProvide_setValue( Menu menu, ClerkData clerk )
		{
			int k = 0;
			// Finds the highest element, and ties keep the lower index, so an all-zero dish picks
			// element 0 and so speed.
			for( int loop1 = 1; loop1 < PARAM_NUM; loop1++ )
			{
				if( menu.v_param_[loop1] > menu.v_param_[k] )k = loop1;
			}
			int param = PROVIDE_PARAM[k];
			// For example, taste 40000 (40) with rank 3 gives (40 + 15) / 10 = 5.
			int up = (menu.menu_taste_ / 1000 + menu.rank_ * 5) / 10;
			MENUPROVIDE_UPPARAM[0] = param;
			MENUPROVIDE_UPPARAM[1] = clerk.id_;
			MENUPROVIDE_UPPARAM[2] = up;
			if( param != 0 )
			{
				// The stored amount is the change in the shown value before and after
				// SetDispValue, which can differ from up.
				int before = clerk.disp_v[PROVIDE_CLERKPARAM[param]];
				clerk.GetVParam()[PROVIDE_CLERKPARAM[param]] += up;
				clerk.SetDispValue();
				MENUPROVIDE_UPPARAM[2] = clerk.disp_v[PROVIDE_CLERKPARAM[param]] - before;
				return;
			}
			clerk.AddJobExp( up );
		}
	}
}
