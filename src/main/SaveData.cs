/*
 * Keeps one save as three arrays of ints, longs and strings, addressed by index; every string
 * starts as "". Serialize writes each array as a short count followed by its elements, in the
 * order ints, longs, strings. Deserialize reads the same layout back and builds new arrays sized
 * by the counts in the stream.
 */
using java.io;
using bririlin.unity.util;

namespace main
{
	/// <summary>
	/// One save: numbers and texts by index (AppData.save_ for the game, sysSave_ for the system).
	/// </summary>
	public class SaveData
	{
		public int[] ints;
		public long[] lngs;
		public string[] strs;

		public SaveData( int intNum, int lngNum, int strNum )
		{
			ints = new int[intNum];
			lngs = new long[lngNum];
			strs = new string[strNum];
			for(int loop1=0; loop1<strs.Length; loop1++)
			{
				strs[loop1] = "";
			}
		}

		//	データの保存
		public void Serialize( OutputStream os )
		{
			// The count is written as a short, so each array's length has to fit in that range to
			// be read back correctly.
			StreamUtil.WriteShort( os, (short)ints.Length);
			for(int loop1=0; loop1<ints.Length; loop1++)
			{
				StreamUtil.WriteInt( os, ints[loop1]);
			}
			StreamUtil.WriteShort( os, (short)lngs.Length);
			for(int loop1=0; loop1<lngs.Length; loop1++)
			{
				StreamUtil.WriteLong( os, lngs[loop1]);
			}
			StreamUtil.WriteShort( os, (short)strs.Length);
			for(int loop1=0; loop1<strs.Length; loop1++)
			{
				StreamUtil.WriteString( os, strs[loop1]);
			}
		}

		//	データの展開
		public void Deserialize( InputStream stream )
		{
			// The array is rebuilt to the stored count, so a stream with a different count changes
			// the array's length.
			ints = new int[StreamUtil.ReadShort( stream )];
			for(int loop1=0; loop1<ints.Length; loop1++)
			{
				ints[loop1] = StreamUtil.ReadInt( stream );
			}
			lngs = new long[StreamUtil.ReadShort( stream )];
			for(int loop1=0; loop1<lngs.Length; loop1++)
			{
				lngs[loop1] = StreamUtil.ReadLong( stream );
			}
			strs = new string[StreamUtil.ReadShort( stream )];
			for(int loop1=0; loop1<strs.Length; loop1++)
			{
				strs[loop1] = StreamUtil.ReadString( stream );
			}
		}
	}
}
