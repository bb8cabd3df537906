/*
 * A base record with an id and flag bits; Check and ParseInts serve the record types that load
 * text rows.
 */
using java.lang;
using bririlin.unity.util;

namespace data
{
	public class BaseData
	{
		public int id_;
		public int flag_;

		public BaseData()
		{
		}

		public bool Check( int bit )
		{
			// Returns true if any bit of the mask is set: flag 0x6 with mask 0x4 gives true.
			return (flag_ & bit) != 0;
		}

		//	"1,2,3" -> {1,2,3}
		protected static int[] ParseInts( string src )
		{
			string[] wA = StringUtil.Split( src, "," );
			int[] ret = new int[wA.Length];
			for (int loop1 = 0;loop1<wA.Length;loop1++)
			{
				ret[loop1] = JInteger.ParseInt(wA[loop1]);
			}
			return ret;
		}
	}
}
