/*
 * Holds one food-search place: Load parses a tab-separated row of fixed data, with the treasure
 * column parsed into int arrays, while Serialize and Deserialize save and restore only the
 * progress fields state_, new_ and meter_. GetMeterIndex and GetMeterLength compare meter_ with
 * the treasure positions and conquestMeterMax_.
 */
using java.lang;
using java.io;
using bririlin.unity.util;

namespace data
{
	public class FoodSeach : BaseData
	{
		public string name_;				//	場所の名前
		public int cost_;					//	費用
		public int town_;					//	近くの店(Store.id_)
		public int backImgId_;				//	背景画像
		public int conquestMeterMax_;		//	制覇メーターの長さ
		public int[][] conquest;			//	お宝 {種類(1食材 2メニュー), ID, メーターの位置}
		public int state_;					//	0:行けない 1:行ける
		public bool new_;					//	新規かどうか
		public int meter_;					//	制覇メーターの進み

		public FoodSeach()
		{
		}

		public FoodSeach( int no, string src )
		{
			Load( no, src );
		}

		//	データロード
		// Columns: id, name, cost, town (store id), back image, meter length, treasures
		// "kind,id,position&..." in meter order, state.
		public void Load( int no, string src )
		{
			int idx = 0;
			string[] wval = StringUtil.Split( src, "\t" );
			id_ = JInteger.ParseInt(wval[idx++]);
			name_ = wval[idx++];
			cost_ = JInteger.ParseInt(wval[idx++]);
			town_ = JInteger.ParseInt(wval[idx++]);
			backImgId_ = JInteger.ParseInt(wval[idx++]);
			conquestMeterMax_ = JInteger.ParseInt(wval[idx++]);
			string[] wA = StringUtil.Split( wval[idx++], "&" );
			conquest = new int[wA.Length][];
			for (int loop1 = 0;loop1<wA.Length;loop1++)
			{
				conquest[loop1] = ParseInts( wA[loop1] );
			}
			state_ = JInteger.ParseInt(wval[idx++]);
		}

		/**
		* 次に手に入るお宝の番号: メーターが位置に届いたお宝の数
		*/
		public int GetMeterIndex()
		{
			int index = 0;
			// Counts treasures from the start whose position, element 2, is at or below meter_,
			// stopping at the first one still ahead. Example: positions 10, 30 and 50 with meter_
			// 30 give 2.
			while( index < conquest.Length && conquest[index][2] <= meter_ )
			{
				index++;
			}
			return index;
		}

		/**
		* 制覇メーターの進み、制覇していたら-1
		*/
		public int GetMeterLength()
		{
			// A meter at or past the maximum gives -1 instead of its value.
			if( meter_ >= conquestMeterMax_ )
			{
				return -1;
			}
			return meter_;
		}

		//	データの保存
		public void Serialize( OutputStream os )
		{
			// Deserialize must read these three fields in this order and width, state_ as a short.
			StreamUtil.WriteShort( os, (short)state_);
			StreamUtil.WriteBoolean( os, new_);
			StreamUtil.WriteInt( os, meter_);
		}

		//	データの展開
		public void Deserialize( InputStream stream )
		{
			state_ = StreamUtil.ReadShort( stream );
			new_ = StreamUtil.ReadBoolean( stream );
			meter_ = StreamUtil.ReadInt( stream );
		}
	}
}
