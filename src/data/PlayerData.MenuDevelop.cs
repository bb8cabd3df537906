/*
 * Drives menu development as a state machine on study_state. Start_developMenu fixes the result's
 * taste and charm from the forecast mdev_expect and moves to ING. Update_developMenu, called each
 * game tick, adds research points until STUDY_PT_MAX moves it to FINISH. Finish_developMenu then
 * matches the base menu and two foods against the recipes, grants the dish and moves to END. The
 * development fields are static and shared with the development windows, which read the chef
 * comment, the graph arrays and the hint built here.
 */
using main;

namespace data
{
	/// <summary>
	/// The dish part of the player's state: menu development (chef, base menu, two foods, the
	/// research and its result), the development window's comments and graph, new marks.
	/// </summary>
	public partial class PlayerData
	{
		// -------------------------
		public const int STUDY_PT_MAX = 10000;		//	研究の完了
		/// <summary>
		/// Because 10800 / 108 = 100, research advances at most 100 times per game day.
		/// </summary>
		public const int STUDY_TICK = 108;			//	研究が進む間隔(1日10800の1/100)
		public const int STUDY_SPEED = 10;			//	1回に進む量 STUDY_SPEED+研究
		// -------------------------

		/**
		* 研究の状態を変える(StudyState)。0に戻すと研究の進みも0、使った食材の枠も空き
		*/
		public static void ChangeStudyState( int state )
		{
			study_state = state;
			if( state == StudyState.NONE )
			{
				// study_pt is an instance field while study_state and the food slots are static,
				// so the reset goes through GetInstance.
				GetInstance().study_pt = 0;
				menuDev_selectFood = new Food[2];
			}
		}

		/**
		* 開発を始める: 完成の味と魅力は今の予想で決まる。食材は選んだ時に在庫から取ってある
		*/
		public void Start_developMenu( Menu menu, Food food1, Food food2 )
		{
			Menu.CreateFinishMenu( menu, mdev_expect, food1, food2 );
			study_pt = 0;
			// The finished taste and charm are copied here, at the start, so later changes to the
			// forecast do not alter the result.
			study_pt_taste = mdev_expect.menu_taste_;
			study_pt_charm = mdev_expect.menu_charm_;
			menuDev_selectClerk.study_num_++;
			ChangeStudyState( StudyState.ING );
		}

		/**
		* ゲームの時間の1tick: 研究中なら STUDY_TICK ごとに STUDY_SPEED+シェフの研究 だけ進み、
		* STUDY_PT_MAX で完了(FINISH)。例: 研究3のシェフは1日1300で8日、研究99なら1日
		*/
		public void Update_developMenu()
		{
			if( study_state != StudyState.ING )return;
			if( AppData.GetInstance().save_.ints[3] % STUDY_TICK != 0 )return;
			// ClampMax caps the sum at STUDY_PT_MAX, so the equality test below catches completion
			// even when the last step overshoots; for example 9990 + 13 becomes 10000.
			study_pt = AppData.ClampMax( study_pt + STUDY_SPEED + menuDev_selectClerk.disp_v[ClerkData.PARAM_STUDY], STUDY_PT_MAX );
			if( study_pt == STUDY_PT_MAX )
			{
				ChangeStudyState( StudyState.FINISH );
			}
		}

		/**
		* 完了した研究の結果を出す(結果のウィンドウを開く前に): レシピに合えばその料理を1つ手に入れ
		* (初めてなら発見、味と魅力は研究の値)、レシピも入手して返す。合わなければnullで、結果は
		* 完成ウィンドウ(37)がメニューに入れる。状態はEND
		*/
		public Recipe Finish_developMenu()
		{
			// GetNewRecipe gives null when the base menu and foods match no recipe. A menu that is
			// already known keeps its taste and charm and only gains one more in hand.
			Recipe recipe = Recipe.GetNewRecipe( menuDev_selectMenu, menuDev_selectFood[0], menuDev_selectFood[1] );
			if( recipe != null )
			{
				Menu menu = AppData.GetInstance().menu_[recipe.new_menu_];
				if( menu.state_ == 0 )
				{
					menu.state_ = 1;
					menu.new_ = true;
					menu.menu_taste_ = study_pt_taste;
					menu.menu_charm_ = study_pt_charm;
				}
				menu.haveNum_++;
				if( recipe.state_ == 0 )
				{
					recipe.state_ = 1;
					recipe.new_ = true;
				}
				menuDev_selectMenu.devel_num_++;
			}
			ChangeStudyState( StudyState.END );
			return recipe;
		}

		/**
		* シェフのひとこと(完成予想のページ)とグラフ: 予想の味+魅力が元からどれだけ上がるか
		*/
		public void SetMDevComment( Menu menu, Menu expect )
		{
			// Integer division truncates toward zero, so a drop smaller than 1000 still counts as
			// 0 and gives the "little change" line; a rise of 45000 gives 45 and the top line.
			int up = (expect.menu_taste_ + expect.menu_charm_ - menu.menu_taste_ - menu.menu_charm_) / 1000;
			if( up >= 30 )
			{
				shef_comment = "最高の一品になりそうです!";
			}
			else if( up > 0 )
			{
				shef_comment = "いい料理になりそうです。";
			}
			else if( up == 0 )
			{
				shef_comment = "あまり変わらないかも…。";
			}
			else
			{
				shef_comment = "相性が悪いかもしれません…。";
			}
			SetMDevGraphParam( menu, expect );
		}

		/**
		* グラフの値: 1 が前(menu)、2 が後(menu2)の要素 0..100
		*/
		public void SetMDevGraphParam( Menu menu, Menu menu2 )
		{
			for( int loop1 = 0; loop1 < Menu.PARAM_NUM; loop1++ )
			{
				// Values outside 0..PARAM_MAX are clamped, so the graph only ever gets that range.
				mdev_graphParam1[loop1] = AppData.Clamp( menu.v_param_[loop1], 0, Menu.PARAM_MAX );
				mdev_graphParam2[loop1] = AppData.Clamp( menu2.v_param_[loop1], 0, Menu.PARAM_MAX );
			}
		}

		/**
		* 開発ウィンドウの下のヒント(毎フレーム): 研究が足りない、レシピに合っている、
		* このメニューにまだ知らないレシピがある、のどれか
		*/
		public string GetMDevCommentUeito()
		{
			Menu menu = menuDev_selectMenu;
			int stars = menu.rank_;
			for( int loop1 = 0; loop1 < menuDev_selectFood.Length; loop1++ )
			{
				if( menuDev_selectFood[loop1] != null )stars += menuDev_selectFood[loop1].star_;
			}
			// The needed research is the base menu's rank plus the stars of each chosen food; rank
			// 3 with foods of 2 and 1 stars needs research 6.
			if( menuDev_selectClerk.disp_v[ClerkData.PARAM_STUDY] < stars )
			{
				return "シェフの<co=FF0000>研究</co>が足りません。";
			}
			if( Recipe.GetNewRecipe( menu, menuDev_selectFood[0], menuDev_selectFood[1] ) != null )
			{
				return "<co=0064FF>新しい料理</co>ができそうな予感!";
			}
			Recipe[] recipes = AppData.GetInstance().recipe_;
			// Any recipe of this base menu that is not yet found (state_ 0) gives the
			// hidden-recipe hint.
			for( int loop1 = 0; loop1 < recipes.Length; loop1++ )
			{
				if( recipes[loop1].menu_ == menu.id_ && recipes[loop1].state_ == 0 )
				{
					return "この料理には<co=0064FF>隠れたレシピ</co>があるかも。";
				}
			}
			return "相性のいい食材を選びましょう。";
		}

		/**
		* 選択ウィンドウを見たあとなら、見つけているメニューと食材の新規マークを消す
		*/
		public void ChMenuAndFoodNewMark()
		{
			// Clearing the flag first makes the marks drop only once per showing of the selection
			// window.
			if( !flg_seeMenuSelectWindow )return;
			flg_seeMenuSelectWindow = false;
			AppData apdat = AppData.GetInstance();
			for( int loop1 = 0; loop1 < apdat.menu_.Length; loop1++ )
			{
				if( apdat.menu_[loop1].state_ != 0 )apdat.menu_[loop1].new_ = false;
			}
			for( int loop1 = 0; loop1 < apdat.food_.Length; loop1++ )
			{
				if( apdat.food_[loop1].state_ != 0 )apdat.food_[loop1].new_ = false;
			}
		}
	}
}
