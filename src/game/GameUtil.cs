/*
 * Shared helpers for random draws, linear value mapping and braking motion. SetAStop builds on
 * SetVStop, so the two give a matching start speed and acceleration for the same distance and
 * frame count.
 */
namespace game
{
	public static class GameUtil
	{
		private static System.Random random_ = new System.Random();

		/**
		* 0..n-1 の乱数
		*/
		public static int Random( int n )
		{
			if( n <= 0 )return 0;
			return random_.Next( n );
		}

		public static int RateConvert( int v, int v0, int v1, int o0, int o1 )
		{
			return RateConvert( v, v0, v1, o0, o1, false );
		}

		/**
		* vを v0..v1 から o0..o1 へ直線で移す。clampでo0..o1の外に出ない。
		* v0==v1 の時は v<v0 で o0、それ以外は o1。
		*/
		public static int RateConvert( int v, int v0, int v1, int o0, int o1, bool clamp )
		{
			long ret;
			if( v0 == v1 )
			{
				ret = v < v0 ? o0 : o1;
			}
			else
			{
				// The products are done in long so they cannot overflow int before the division.
				// Example: v 5 in 0..10 onto 100..200 gives 100 + 5*100/10 = 150.
				ret = o0 + ((long)v - v0) * ((long)o1 - o0) / ((long)v1 - v0);
			}
			if( clamp )
			{
				long min = System.Math.Min( o0, o1 );
				long max = System.Math.Max( o0, o1 );
				ret = ret < min ? min : (ret > max ? max : ret);
			}
			return (int)ret;
		}

		/**
		* 初速: 位置を v*n + a*n*(n+1)/2 で動かして、frame後に速度0でdistに着く
		*/
		public static float SetVStop( float dist, int frame )
		{
			if( frame <= 1 )return dist;
			// Example: dist 30 and frame 4 give 2*30/3 = 20, and SetAStop then gives -20/4 = -5.
			return 2 * dist / (frame - 1);
		}

		/**
		* SetVStopの初速に対する加速度
		*/
		public static float SetAStop( float dist, int frame )
		{
			if( frame <= 1 )return -dist;
			return -SetVStop( dist, frame ) / frame;
		}
	}
}
