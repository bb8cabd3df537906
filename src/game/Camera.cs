namespace game
{
	/// <summary>
	/// The view of the game screen's map: where it looks and whether it follows a customer.
	/// </summary>
	public class Camera
	{
		public const int STATE_NORMAL = 0;
		public const int STATE_FOLLOW = 1;		//	お客さんを追う

		public int state_;
		public int x_, y_;						//	見ている位置
		public int moveX_, moveY_;				//	向かう位置

		public void ChangeState( int state )
		{
			state_ = state;
		}

		/**
		* 向かう位置へ移る
		*/
		public void Update_move()
		{
			x_ = moveX_;
			y_ = moveY_;
		}
	}
}
