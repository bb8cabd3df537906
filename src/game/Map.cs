using data;

namespace game
{
	/// <summary>
	/// A store's map: its table spots, as many as the store's extensions open.
	/// </summary>
	public class Map
	{
		// テーブルの場所 {x, y, 幅, 高さ, 使える増築数, 大きさ 0:1人 1:2人 2:4人}
		public static readonly int[][] SETMATH_DATA = {
			new int[]{ 30, 90, 50, 40, 0, 0 },
			new int[]{ 95, 90, 50, 40, 0, 1 },
			new int[]{ 160, 90, 50, 40, 0, 1 },
			new int[]{ 30, 140, 50, 40, 0, 2 },
			new int[]{ 95, 140, 50, 40, 1, 2 },
			new int[]{ 160, 140, 50, 40, 1, 1 },
			new int[]{ 30, 190, 50, 40, 2, 0 },
			new int[]{ 95, 190, 50, 40, 2, 2 },
		};

		public int map_id;						//	店のスロット
		public SetMath[] setmath_node;			//	テーブルの場所

		public Map( int map_id, Store store )
		{
			this.map_id = map_id;
			int num = 0;
			for( int loop1 = 0; loop1 < SETMATH_DATA.Length; loop1++ )
			{
				if( SETMATH_DATA[loop1][4] <= store.extend_num )num++;
			}
			setmath_node = new SetMath[num];
			num = 0;
			for( int loop1 = 0; loop1 < SETMATH_DATA.Length; loop1++ )
			{
				if( SETMATH_DATA[loop1][4] > store.extend_num )continue;
				setmath_node[num] = new SetMath( num, SETMATH_DATA[loop1] );
				num++;
			}
		}
	}
}
