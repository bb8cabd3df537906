namespace surface
{
	/// <summary>
	/// An effect drawn over the forms where a touch area was pressed: an arrow flicked sideways
	/// that slows down and ends.
	/// </summary>
	public class Effect
	{
		public const int TIME = 8;				//	出ているフレーム数

		public int kind_;						//	0: 矢印
		public int dir_;						//	2:左 3:右
		public float x_, y_;
		public float vx_;						//	横の速さ、毎フレーム半分に
		public int cnt_;
	}
}
