/*
 * Holds one guest. Name, generation, likes per element, appetite and friendliness come from a
 * table row, while only the visit state and best store score are saved and restored.
 */
using java.lang;
using java.io;
using bririlin.unity.util;

namespace data
{
	public class Guest : BaseData
	{
		public string name_;				//	名前
		public int generation_;				//	世代 0..5
		public int[] w_element_;			//	メニューの要素ごとの好み(8)
		public int appetite_;				//	食い気 0..100
		public int friend_;					//	お友達 0..100
		public int state_;					//	0:未来店 1:来店済み
		public int storeEva_highScore;		//	店への評価の最高点、0はなし

		public Guest()
		{
		}

		public Guest( int no, string src )
		{
			Load( no, src );
		}

		//	データロード
		// Columns: id, name, generation, likes (8), appetite, friend.
		public void Load( int no, string src )
		{
			int idx = 0;
			string[] wval = StringUtil.Split( src, "\t" );
			id_ = JInteger.ParseInt(wval[idx++]);
			name_ = wval[idx++];
			generation_ = JInteger.ParseInt(wval[idx++]);
			// The likes are one column, which ParseInts turns into the array.
			w_element_ = ParseInts( wval[idx++] );
			appetite_ = JInteger.ParseInt(wval[idx++]);
			friend_ = JInteger.ParseInt(wval[idx++]);
		}

		//	データの保存
		public void Serialize( OutputStream os )
		{
			// Only state_ and the high score persist, and Deserialize reads them back in the same
			// order: short, then int.
			StreamUtil.WriteShort( os, (short)state_);
			StreamUtil.WriteInt( os, storeEva_highScore);
		}

		//	データの展開
		public void Deserialize( InputStream stream )
		{
			state_ = StreamUtil.ReadShort( stream );
			storeEva_highScore = StreamUtil.ReadInt( stream );
		}
	}
}
