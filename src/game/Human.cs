namespace game
{
	/// <summary>
	/// A person: a clerk or a guest on a store's map, or the figure a window draws.
	/// </summary>
	public class Human
	{
		public int frame;					//	アニメーションのフレーム
		public int data_index = -1;			//	店員ID、お客さんID、-1はなし
		public int map_id;					//	いる店のスロット
		public int jobInfo_;				//	店員の担当 1:ﾎｰﾙ 2:ｷｯﾁﾝ
	}
}
