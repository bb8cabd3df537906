using java.lang;
using java.io;
using bririlin.unity.util;

namespace data
{
	public class FurnitureSet : BaseData
	{
		public string name_;				//	名前
		public int cost_;					//	価格
		public int rank_;					//	ランク(星)
		public int setSize_;				//	人数 1/2/4
		public int[] funiture_;				//	家具ID(3)、-1はなし
		public int[] set_off_;				//	家具の置き位置(6)
		public int[] set_offSize4_;			//	4人用の置き位置(2)
		public int[] popular_;				//	世代ごとの人気(6)
		public string explain_;				//	説明
		public int haveNum_;				//	倉庫にある数
		public bool new_;					//	新規かどうか

		public FurnitureSet()
		{
		}

		public FurnitureSet( int no, string src )
		{
			Load( no, src );
		}

		//	データロード
		// Columns: id, name, cost, rank, set size, furniture (3), flag (32 a second piece 0, 64 a
		// second piece 1 and 2), offsets (6), size-4 offsets (2), popularity by generation (6),
		// explain.
		public void Load( int no, string src )
		{
			int idx = 0;
			string[] wval = StringUtil.Split( src, "\t" );
			id_ = JInteger.ParseInt(wval[idx++]);
			name_ = wval[idx++];
			cost_ = JInteger.ParseInt(wval[idx++]);
			rank_ = JInteger.ParseInt(wval[idx++]);
			setSize_ = JInteger.ParseInt(wval[idx++]);
			funiture_ = ParseInts( wval[idx++] );
			flag_ = JInteger.ParseInt(wval[idx++]);
			set_off_ = ParseInts( wval[idx++] );
			set_offSize4_ = ParseInts( wval[idx++] );
			popular_ = ParseInts( wval[idx++] );
			explain_ = wval[idx++];
		}

		/**
		* 人気のある世代を人気の高い順に3つまで、残りは-1
		*/
		public static int[] GetGenerationAry( FurnitureSet fs )
		{
			return GetGenerationAry( fs.popular_, 3 );
		}

		// Generations with popularity above 0, most popular first (the lower one on a tie).
		public static int[] GetGenerationAry( int[] popular, int num )
		{
			int[] ret = new int[num];
			for(int loop1=0; loop1<num; loop1++)
			{
				ret[loop1] = -1;
				for(int loop2=0; loop2<popular.Length; loop2++)
				{
					if(popular[loop2]<=0)continue;
					bool used = false;
					for(int loop3=0; loop3<loop1; loop3++)
					{
						if(ret[loop3]==loop2){ used = true; }
					}
					if(used)continue;
					if(ret[loop1]==-1 || popular[loop2]>popular[ret[loop1]])
					{
						ret[loop1] = loop2;
					}
				}
			}
			return ret;
		}

		//	データの保存
		public void Serialize( OutputStream os )
		{
			StreamUtil.WriteShort( os, (short)haveNum_);
			StreamUtil.WriteBoolean( os, new_);
		}

		//	データの展開
		public void Deserialize( InputStream stream )
		{
			haveNum_ = StreamUtil.ReadShort( stream );
			new_ = StreamUtil.ReadBoolean( stream );
		}
	}
}
