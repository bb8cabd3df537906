namespace surface
{
	/// <summary>
	/// The game's view: the screen of 240 x 320 the forms draw on, with the framework's touch
	/// areas; one for the game.
	/// </summary>
	public class GameView : bririlin.unity.surface.GameView
	{
		public const int WIDTH = 240;
		public const int HEIGHT = 320;

		private static GameView instance_ = new GameView();

		public static GameView GetInstance()
		{
			return instance_;
		}

		public int GetGameWidth()
		{
			return WIDTH;
		}

		public int GetGameHeight()
		{
			return HEIGHT;
		}
	}
}
