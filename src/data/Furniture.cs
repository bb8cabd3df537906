/*
 * Holds one piece of furniture read from a tab-separated row: id, name, and the seb, img and frame
 * numbers, with nothing saved.
 */
using java.lang;
using bririlin.unity.util;

namespace data
{
	public class Furniture : BaseData
	{
		public string name_;				//	名前
		public int seb_;					//	resFurniture_のseb
		public int img_;					//	resFurniture_のimg
		public int frame_;					//	フレーム

		public Furniture()
		{
		}

		public Furniture( int no, string src )
		{
			Load( no, src );
		}

		//	データロード
		// Columns: id, name, seb, img, frame.
		public void Load( int no, string src )
		{
			// Five columns are read in order, so a shorter row throws.
			int idx = 0;
			string[] wval = StringUtil.Split( src, "\t" );
			id_ = JInteger.ParseInt(wval[idx++]);
			name_ = wval[idx++];
			seb_ = JInteger.ParseInt(wval[idx++]);
			img_ = JInteger.ParseInt(wval[idx++]);
			frame_ = JInteger.ParseInt(wval[idx++]);
		}
	}
}
