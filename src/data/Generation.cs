/*
 * Reads a generation's id and name from a tab-separated row and also files the name in the shared
 * NAME table under that id.
 */
using java.lang;
using bririlin.unity.util;

namespace data
{
	public class Generation : BaseData
	{
		// 世代の名前、Loadで表から入る
		public static string[] NAME = new string[6];

		public string name_;				//	名前

		public Generation()
		{
		}

		public Generation( int no, string src )
		{
			Load( no, src );
		}

		//	データロード
		// Columns: id, name.
		public void Load( int no, string src )
		{
			int idx = 0;
			string[] wval = StringUtil.Split( src, "\t" );
			id_ = JInteger.ParseInt(wval[idx++]);
			name_ = wval[idx++];
			// An id outside 0..5 throws here.
			NAME[id_] = name_;
		}
	}
}
