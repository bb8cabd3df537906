using main;
using data;

namespace game
{
	/// <summary>
	/// A table spot of a store's map and the furniture set placed on it.
	/// </summary>
	public class SetMath
	{
		// 家具の置き方の縮尺 [大きさ][0 (30,15)方向% 1 (-30,15)方向%]
		public static readonly int[][] S_MATH = {
			new int[]{ 50, 50 },
			new int[]{ 100, 50 },
			new int[]{ 100, 100 },
		};

		public int index;						//	マップの中の番号
		public int[] data;						//	{x, y, 幅, 高さ, 使える増築数, 大きさ 0:1人 1:2人 2:4人}
		public FurnitureSet furniture_set;		//	置いてある家具セット、nullはなし

		public SetMath( int index, int[] data )
		{
			this.index = index;
			this.data = data;
		}

		/**
		* テーブルを組み立てる: 家具セットを置いて倉庫から1つ出す
		*/
		public void BuildTable( int fsId )
		{
			furniture_set = AppData.GetInstance().furnitureSet_[fsId];
			furniture_set.haveNum_--;
		}
	}
}
