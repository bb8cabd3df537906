using System.Collections.Generic;
using bririlin.unity.surface;
using bririlin.unity.ui;
using main;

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

		private List<Effect> effects_ = new List<Effect>();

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

		/**
		* 押されたタッチの場所にエフェクトを出す。dir 2:左向き 3:右向きの矢印
		*/
		public Effect AddEffect( int kind, int x, int y, int dir, TouchComponent c )
		{
			Effect e = new Effect();
			e.kind_ = kind;
			e.x_ = x;
			e.y_ = y;
			e.dir_ = dir;
			effects_.Add( e );
			return e;
		}

		/**
		* エフェクトの1フレーム: 動いて、時間が来たら消える
		*/
		public void UpdateEffect()
		{
			for( int loop1 = effects_.Count - 1; loop1 >= 0; loop1-- )
			{
				Effect e = effects_[loop1];
				e.x_ += e.vx_;
				e.vx_ /= 2;
				if( ++e.cnt_ >= Effect.TIME )effects_.RemoveAt( loop1 );
			}
		}

		public void DrawEffect( Graphics g )
		{
			AppData apdat = AppData.GetInstance();
			foreach( Effect e in effects_ )
			{
				apdat.resCom_.seb[28].Draw( g, e.x_, e.y_, apdat.resCom_.img, e.dir_ == 2 ? 3 : 0 );
			}
		}
	}
}
