using bririlin.unity.ui;
using game;
using main;
using form;

namespace data
{
	/// <summary>
	/// PlayerData's part for the store windows that names SubForm: out of the build until SubForm
	/// joins it.
	/// </summary>
	public partial class PlayerData
	{
		public const int AREA_MOVE_TIME = 8;		//	周辺地域のスクロールのフレーム数

		/**
		* 周辺地域(52、53): 左右で場所(page_ = 店ID)を変える。変えると少しの間スクロールして、
		* その間(AREA_MOVE_CNTが0でない)は操作を受けない
		*/
		public void Area_update( SubForm sf )
		{
			if( AREA_MOVE_CNT != 0 )
			{
				AREA_MOVE_CNT -= AREA_MOVE_CNT > 0 ? 1 : -1;
				return;
			}
			Canvas canvas = Canvas.GetInstance();
			int num = AppData.GetInstance().store_.Length;
			if( canvas.CheckKeyRepeat( Canvas.KEY_LEFT ) )
			{
				sf.page_ = (sf.page_ - 1 + num) % num;
				AREA_MOVE_CNT = -AREA_MOVE_TIME;
			}
			else if( canvas.CheckKeyRepeat( Canvas.KEY_RIGHT ) )
			{
				sf.page_ = (sf.page_ + 1) % num;
				AREA_MOVE_CNT = AREA_MOVE_TIME;
			}
		}

		/**
		* 周辺地域の画面: 場所の名前、持っている店か、増築、費用(52は計画で払う額)、世代ごとの地域人口
		*/
		public void Area_draw( Graphics g, SubForm sf )
		{
			AppData apdat = AppData.GetInstance();
			Store store = apdat.store_[sf.page_];
			apdat.DrawWindow( g, 216, 176, 0, MyFormBase.LT( "周辺地域 <0>/<1>", (sf.page_ + 1) + "\t" + apdat.store_.Length ) );
			apdat.DrawBox( g, 18, 60, 222, 212 );
			// スクロール中は来た方から入ってくる
			int x = 120 + AREA_MOVE_CNT * 100 / AREA_MOVE_TIME;
			g.SetColor( SubForm.SC_WINDOW_BLACK );
			g.DrawString( store.name_, x, 64, 2 );
			int slot = System.Array.IndexOf( now_store, store );
			g.SetColor( SubForm.SC_WINDOW_BLUE );
			g.DrawString( slot == -1 ? MyFormBase.LT( "空き店舗" ) : MyFormBase.LT( "<0>号店", slot + 1 ), x, 80, 2 );

			int cost = store.cost_[store.extend_num];
			if( sf.type_ == SubForm.TYPE_AREA_INFO )
			{
				ManagePlan m_plan = apdat.mplan_[sf.mplan_index];
				if( m_plan.task_ == 12 )cost = store.cost_[AppData.ClampMax( store.extend_num + 1, 2 )];
				if( m_plan.task_ == 4 )cost = cost / 2;
			}
			g.DrawString( "増築", 26, 98 );
			g.DrawString( "費用", 26, 114 );
			g.SetColor( SubForm.SC_WINDOW_BLACK );
			g.DrawString( MyFormBase.LT( "<0>/2", store.extend_num ), 214, 98, 4 );
			g.DrawString( MyFormBase.YEN( "円", cost ), 214, 114, 4 );

			g.SetColor( SubForm.SC_WINDOW_BLUE );
			g.DrawString( "地域人口", 120, 132, 2 );
			for( int loop1 = 0; loop1 < store.population_.Length; loop1++ )
			{
				int y = 148 + loop1 * 10;
				g.SetColor( SubForm.SC_WINDOW_BLACK );
				g.DrawString( Generation.NAME[loop1], 26, y );
				g.SetColor( Graphics.GetColorOfRGB( 170, 239, 170 ) );
				g.FillRect( 90, y + 3, GameUtil.RateConvert( store.population_[loop1], 0, 100, 0, 90, true ), 4 );
				g.SetColor( SubForm.SC_WINDOW_BLACK );
				g.DrawString( "" + store.population_[loop1], 214, y, 4 );
			}

			surface.GameView.AddTouch( g, 1, 24, 62, apdat.resCom_.seb[28], 3, Canvas.CODE_LEFT );
			surface.GameView.AddTouch( g, 1, 206, 62, apdat.resCom_.seb[28], 0, Canvas.CODE_RIGHT );
			surface.GameView.AddTouch( 2 );
		}
	}
}
