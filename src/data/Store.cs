/*
 * Describes one store location in two parts: fixed table data and the player's changeable state.
 * The table data is the name, the cost and capacities for each extension level, the population per
 * generation and the starting styles. The state is the extension count, the chosen styles, the
 * clerk and menu slots and the running plan. The three slot arrays are always sized from the
 * capacity tables through SetExtendNum, which both Load and Deserialize call.
 * SetPopularEvaFromSubForm combines a store, its map's furniture and the layout table into the
 * shared generation_eva rows.
 */
using java.lang;
using java.io;
using bririlin.unity.util;
using game;
using main;

namespace data
{
	public class Store : BaseData
	{
		// -------------------------
		public const int SLOT_NONE = -1;		//	clerk_kitchen、clerk_hallの空き
		// -------------------------

		// 人気の評価: [世代][0 地域人口, 1 店舗人気] 0..100
		public static int[][] generation_eva = JTool.MakeArray<int[][]>(new int[]{6,2});

		public string name_;					//	場所の名前
		/// <summary>
		/// The cost and capacity arrays are indexed by extension level, so each needs an entry for
		/// every level extend_num can take.
		/// </summary>
		public int[] cost_;						//	出店、増築の費用 [extend_num]
		public int[] capa_kitNum_;				//	キッチンの人数 [extend_num]
		public int[] capa_hallNum_;				//	ホールの人数 [extend_num]
		public int[] capa_menuNum_;				//	メニューの数 [extend_num]
		public int[] population_;				//	世代ごとの地域人口 0..100
		public int extend_num;					//	増築の回数 0..2
		public int root_floor_;					//	床のスタイル
		public int root_regi_;					//	レジのスタイル
		public int root_wall_;					//	壁のスタイル
		public int[] clerk_kitchen;				//	キッチンの店員ID、-1は空き
		public int[] clerk_hall;				//	ホールの店員ID、-1は空き
		public int[] menu_set;					//	メニューID、99は空き
		public int acting_leaderInstructId_;	//	実施中の経営計画ID、-1はなし

		public const int POPULAR_MAX = 6;		//	家具セットとレイアウトの人気の最大(ハート3つ)

		public Store()
		{
		}

		public Store( int no, string src )
		{
			Load( no, src );
		}

		//	データロード
		// Columns: id, name, cost (3), kitchen capacity (3), hall capacity (3), menu capacity (3),
		// population by generation (6), extend_num, floor, register, wall style.
		public void Load( int no, string src )
		{
			int idx = 0;
			string[] wval = StringUtil.Split( src, "\t" );
			id_ = JInteger.ParseInt(wval[idx++]);
			name_ = wval[idx++];
			cost_ = ParseInts( wval[idx++] );
			capa_kitNum_ = ParseInts( wval[idx++] );
			capa_hallNum_ = ParseInts( wval[idx++] );
			capa_menuNum_ = ParseInts( wval[idx++] );
			population_ = ParseInts( wval[idx++] );
			int extend = JInteger.ParseInt(wval[idx++]);
			root_floor_ = JInteger.ParseInt(wval[idx++]);
			root_regi_ = JInteger.ParseInt(wval[idx++]);
			root_wall_ = JInteger.ParseInt(wval[idx++]);
			// Load starts every store with no plan and zero-length slot arrays. SetExtendNum then
			// grows them to the table's extension level, filled with the empty markers.
			acting_leaderInstructId_ = -1;
			clerk_kitchen = new int[0];
			clerk_hall = new int[0];
			menu_set = new int[0];
			SetExtendNum( extend );
		}

		/**
		* 増築数の変更: 店員とメニューの枠をその大きさにする(今の中身は残す)
		*/
		public void SetExtendNum( int num )
		{
			extend_num = num;
			// num indexes the capacity tables directly, so it must lie within their length.
			clerk_kitchen = Resize( clerk_kitchen, capa_kitNum_[num], SLOT_NONE );
			clerk_hall = Resize( clerk_hall, capa_hallNum_[num], SLOT_NONE );
			menu_set = Resize( menu_set, capa_menuNum_[num], Menu.EMPTY_SLOT );
		}

		/// <summary>
		/// Copies the first size entries of src and pads the rest with empty. Kitchen [5, 7]
		/// resized to 4 gives [5, 7, -1, -1]; resized to 1 it gives [5], and clerk 7 drops out of
		/// the array.
		/// </summary>
		static int[] Resize( int[] src, int size, int empty )
		{
			int[] ret = new int[size];
			for(int loop1=0; loop1<size; loop1++)
			{
				ret[loop1] = loop1 < src.Length ? src[loop1] : empty;
			}
			return ret;
		}

		//	データの保存
		public void Serialize( OutputStream os )
		{
			// extend_num goes first because Deserialize hands it to SetExtendNum, which sizes the
			// slot arrays before their entries are read. The slot counts themselves are never
			// written; the capacity tables imply them. Every value is narrowed to a short.
			StreamUtil.WriteShort( os, (short)extend_num);
			StreamUtil.WriteShort( os, (short)root_floor_);
			StreamUtil.WriteShort( os, (short)root_regi_);
			StreamUtil.WriteShort( os, (short)root_wall_);
			StreamUtil.WriteShort( os, (short)acting_leaderInstructId_);
			for(int loop1=0; loop1<clerk_kitchen.Length; loop1++)
			{
				StreamUtil.WriteShort( os, (short)clerk_kitchen[loop1]);
			}
			for(int loop1=0; loop1<clerk_hall.Length; loop1++)
			{
				StreamUtil.WriteShort( os, (short)clerk_hall[loop1]);
			}
			for(int loop1=0; loop1<menu_set.Length; loop1++)
			{
				StreamUtil.WriteShort( os, (short)menu_set[loop1]);
			}
		}

		//	データの展開
		public void Deserialize( InputStream stream )
		{
			// The slot arrays take their lengths from the current capacity tables, so those tables
			// must give the same sizes as when the data was written.
			SetExtendNum( StreamUtil.ReadShort( stream ) );
			root_floor_ = StreamUtil.ReadShort( stream );
			root_regi_ = StreamUtil.ReadShort( stream );
			root_wall_ = StreamUtil.ReadShort( stream );
			acting_leaderInstructId_ = StreamUtil.ReadShort( stream );
			for(int loop1=0; loop1<clerk_kitchen.Length; loop1++)
			{
				clerk_kitchen[loop1] = StreamUtil.ReadShort( stream );
			}
			for(int loop1=0; loop1<clerk_hall.Length; loop1++)
			{
				clerk_hall[loop1] = StreamUtil.ReadShort( stream );
			}
			for(int loop1=0; loop1<menu_set.Length; loop1++)
			{
				menu_set[loop1] = StreamUtil.ReadShort( stream );
			}
		}

		// 配置した店員から求めた店の値 (PlayerData.RefreshStoreParamが計算、保存しない)
		public int[] clerkParam_ = new int[4];	//	店員の評価値の平均 0..100: 速度、魅力はﾎｰﾙ、調理、研究はｷｯﾁﾝ
		public int carryNum_;					//	ﾎｰﾙが一度に運べる皿の合計

		/**
		* サブフォームで出す人気度をgeneration_evaに: 世代ごとに {地域人口, 店舗人気}。
		* 店舗人気は置いてあるテーブルと床、レジ、壁の人気で、どれも一番の時に100
		*/
		public static void SetPopularEvaFromSubForm( int slot )
		{
			AppData apdat = AppData.GetInstance();
			// slot picks both the player's store in now_store and the map at the same index, so
			// the two arrays must line up.
			Store store = PlayerData.GetInstance().now_store[slot];
			SetMath[] node = apdat.GetMaps()[slot].setmath_node;
			// roots is ordered floor, register, wall, and each layout's part_ indexes it. So a
			// layout adds its popularity only when it is the store's current style for its part.
			int[] roots = { store.root_floor_, store.root_regi_, store.root_wall_ };
			for(int loop1=0; loop1<generation_eva.Length; loop1++)
			{
				int eva = 0;
				for(int loop2=0; loop2<node.Length; loop2++)
				{
					// Nodes without a furniture set add nothing, but they still count toward the
					// maximum below.
					if(node[loop2].furniture_set != null){ eva += node[loop2].furniture_set.popular_[loop1]; }
				}
				for(int loop2=0; loop2<apdat.layout_.Length; loop2++)
				{
					Layout lay = apdat.layout_[loop2];
					if(lay.root_index_ == roots[lay.part_]){ eva += lay.popular_[loop1]; }
				}
				// population_ needs an entry for each of the six generation rows.
				generation_eva[loop1][0] = store.population_[loop1];
				// The maximum is POPULAR_MAX for every map node plus every style part. With 4
				// nodes that is 6 * (4 + 3) = 42, so a store whose tables and styles all score 6
				// reaches 100.
				generation_eva[loop1][1] = GameUtil.RateConvert( eva, 0, POPULAR_MAX * (node.Length + roots.Length), 0, 100 );
			}
		}
	}
}
