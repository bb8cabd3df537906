using java.lang;
using bririlin.unity.util;

namespace data
{
	public class Layout : BaseData
	{
		public string name_;				//	名前
		public int part_;					//	0:床 1:レジ 2:壁
		public int root_index_;				//	店に入るスタイル(Store.root_floor_ ...)
		public int category_;				//	見本の画像のスタイル
		public int cost_;					//	費用
		public int[] popular_;				//	世代ごとの人気(6)

		public Layout()
		{
		}

		public Layout( int no, string src )
		{
			Load( no, src );
		}

		//	データロード
		// Columns: id, name, part, style, preview style, cost, popularity by generation (6).
		public void Load( int no, string src )
		{
			int idx = 0;
			string[] wval = StringUtil.Split( src, "\t" );
			id_ = JInteger.ParseInt(wval[idx++]);
			name_ = wval[idx++];
			part_ = JInteger.ParseInt(wval[idx++]);
			root_index_ = JInteger.ParseInt(wval[idx++]);
			category_ = JInteger.ParseInt(wval[idx++]);
			cost_ = JInteger.ParseInt(wval[idx++]);
			popular_ = ParseInts( wval[idx++] );
		}

		/**
		* 人気のある世代を人気の高い順に2つまで、残りは-1
		*/
		public static int[] GetGenerationAry( Layout lay )
		{
			return FurnitureSet.GetGenerationAry( lay.popular_, 2 );
		}
	}
}
