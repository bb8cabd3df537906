using java.lang;
using java.util;
using java.io;
using bririlin.unity.util;

namespace data
{
	public class Menu : BaseData
	{
		// -------------------------
		public const int PARAM_NUM = 8;			//	v_param_の数(健康、頭脳、食感、香り、豪華、ボリューム、希少、カリスマ)
		public const int EMPTY_SLOT = 99;		//	menu_setの空き
		// -------------------------

		public static readonly string[] CATEGORY_M_NAME = {
			"和食", "中華", "洋食", "軽食", "デザート", "ドリンク"
		};
		public static readonly string[] CATEGORY_F_NAME = {
			"野菜", "肉", "魚介", "穀物", "乳製品", "果物", "調味料", "珍味"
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
			return (int)((long)price_ * (100000 + menu_taste_ + menu_charm_) / 100000);
		}

		//	月の仕入れ値
		public int GetMenuCost()
		{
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
	}
}
