/*
 * Holds one food. Its fixed fields come from one tab-separated table row through Load. Its
 * discovery state, new mark and held count are the saved part, written by Serialize and read back
 * by Deserialize in the same order.
 */
using java.lang;
using java.io;
using bririlin.unity.util;

namespace data
{
	public class Food : BaseData
	{
		// -------------------------
		public const int STATE_UNFINDED = 0;
		public const int STATE_FINDED = 1;
		// -------------------------

		public string name_;				//	名前
		public int icon_;					//	アイコン
		public int category_;				//	カテゴリー
		public int star_;					//	ランク(星)
		public int price_;					//	パンプキン商会での価格
		public string en_explain_;			//	説明
		public int state_;					//	未発見、発見
		public bool new_;					//	新規かどうか
		public int haveNum_;				//	所持数

		public Food()
		{
		}

		public Food( int no, string src )
		{
			Load( no, src );
		}

		//	データロード
		// Columns: id, name, icon, category, star, price, explain.
		public void Load( int no, string src )
		{
			// Fields are taken in column order through idx, so a row with fewer than seven columns
			// throws an index out of range.
			int idx = 0;
			string[] wval = StringUtil.Split( src, "\t" );
			id_ = JInteger.ParseInt(wval[idx++]);
			name_ = wval[idx++];
			icon_ = JInteger.ParseInt(wval[idx++]);
			category_ = JInteger.ParseInt(wval[idx++]);
			star_ = JInteger.ParseInt(wval[idx++]);
			price_ = JInteger.ParseInt(wval[idx++]);
			en_explain_ = wval[idx++];
		}

		public void ChangeState( int state )
		{
			// As ClerkData: only the first discovery marks the food new.
			if(state_==STATE_UNFINDED && state==STATE_FINDED)
			{
				new_ = true;
			}
			state_ = state;
		}

		//	データの保存
		public void Serialize( OutputStream os )
		{
			// State and count are written as shorts, so values beyond the short range do not come
			// back unchanged. Deserialize must read these three fields in this same order.
			StreamUtil.WriteShort( os, (short)state_);
			StreamUtil.WriteBoolean( os, new_);
			StreamUtil.WriteShort( os, (short)haveNum_);
		}

		//	データの展開
		public void Deserialize( InputStream stream )
		{
			state_ = StreamUtil.ReadShort( stream );
			new_ = StreamUtil.ReadBoolean( stream );
			haveNum_ = StreamUtil.ReadShort( stream );
		}
	}
}
