/*
 * Renders the body of a sub-window for the current screen kind: a chain of checks on type_ picks
 * one branch, and each branch draws straight into the Graphics object with fixed pixel positions
 * on a 240-wide layout centred on x=120. Most branches draw the frame and box through apdat_, read
 * game state from p_data and the apdat_ tables, and register tap regions with GameView.AddTouch so
 * input handling can map taps back to ids such as 0x20000+i. Every PushFontSize is paired with a
 * BackFontSize and every ClipRect with a PopClip inside the same branch. Layout offsets differ
 * between Jp() and other languages, some paths also test for "en-US", and arrow bobbing and the
 * menu-provide animation are driven by frame_.
 */
using java.lang;
using System.IO;
using bririlin.unity.surface;
using bririlin.unity;
using bririlin.unity.ui;
using game;
using data;
using surface;
using GameView = surface.GameView;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Draws whichever screen type_ selects, using select_, page_, scrollValue_ and frame_ for
		/// cursor, paging, scrolling and animation. A type_ with no matching branch draws nothing,
		/// and TYPE_GUEST_STOREEVA has an empty branch.
		/// </summary>
		private void _draw3(Graphics g)
		{
			// Fetched once before any font size is pushed, and reused further down for StringWidth
			// measurements that centre text and icons.
			Font font = g.GetFont(null);

			if( type_ == TYPE_RECIPE_DICTIONARY )
			{	// レシピ解説
				// The 1-based current index and the recipe count go into LT as one tab-separated
				// string that fills the <0> and <1> slots. For example, selection 0 of 12 recipes
				// gives "1\t12".
				apdat_.DrawWindow( g , 222 , 140 , 0 , LT( "レシピ辞典 <0>/<1>" , (p_data.subWindow_recipeSelect_+1) + "\t" + ary1.Size() ) );
				apdat_.DrawBox( g , 12 , 87 , 228 , 172 );
			
				// frame_%20/5 steps through 0..3 over a 20-frame cycle, so the left arrow moves
				// between 49 and 46 and the right arrow between 188 and 191. At frame_=13, 13/5=2,
				// which puts them at 47 and 190. The same bobbing formula is reused by the store
				// and clerk screens.
				GameView.AddTouch( g , 1 , 49-frame_%20/5 , 70 , apdat_.resCom_.seb[28] , 3 , 16 );
				GameView.AddTouch( g , 1 , 188+frame_%20/5 , 70 , apdat_.resCom_.seb[28] , 0 , 18 );
			
				GameView.AddTouch( 2 , TouchOption.Create(2) );
			
				// subWindow_recipeSelect_ must be a valid index into ary1. The entry is cast to
				// Recipe, new_menu_ gives the dish the recipe makes and menu_ gives the base dish
				// it needs.
				Recipe recipe = (Recipe)ary1.ElementAt( p_data.subWindow_recipeSelect_ );
				Menu menu = apdat_.menu_[recipe.new_menu_];
				Menu rmenu = apdat_.menu_[recipe.menu_];
				Food food1 = null;
				Food food2 = null;
				// An index of -1 means the recipe has no such ingredient. The Food then stays
				// null, and the row loop below skips that row.
				if( recipe.foodA_ != -1 )
				{	food1 = apdat_.food_[recipe.foodA_];	}
				if( recipe.foodB_ != -1 )
				{	food2 = apdat_.food_[recipe.foodB_];	}
				
				int add = 1;
				PushFontSize( g , 10 );

				int y;
				int x;
				y = 81;

				string str1 = LT( "<0>の作り方" , menu.name_ );
				int str1_width = 18 + font.StringWidth( str1 );
				// Menu and food icons share one atlas layout of 15 cells per row, each 16 px
				// square. icon_=17 maps to column 2, row 1, so the source rectangle is (32,16).
				// The 18 px added to the title width leaves room for the icon and a 2 px gap, so
				// icon and text are centred together.
				g.DrawImage( apdat_.resCom_.img[112] , 120-str1_width/2 , y , menu.icon_%15*16 , menu.icon_/15*16 , 16 , 16 );
				g.SetColor( SC_WINDOW_BLACK );
				g.DrawString( str1 , 120-str1_width/2+16+2 , y+2+add );

				BackFontSize( g );

				// For new recipes the badge sits at a fixed x in Japanese, and otherwise 26 px
				// left of the centred title so it follows the title's width.
				if( recipe.new_ )
				{
					if( Jp() ){
						g.DrawImage( apdat_.resCom_.img[91] , 28 , y+3 );
					}
					else
					{
						g.DrawImage( apdat_.resCom_.img[91] , 120-str1_width/2-26 , y+3 );					
					}
				}
				
				// Row 0 is the base dish, row 1 is ingredient A and row 2 is ingredient B, spaced
				// 25 px apart from y=109. ny comes from i, so a skipped row leaves its slot empty
				// instead of pulling the next row up: row 2 stays at y=159 even without ingredient
				// A.
				x = 31;
				y = 45+64;
				for( int i = 0 ; i < 3 ; i++ )
				{
					int ny = y+25*i;
					if( i == 1 ){
						if( food1 == null ){
							// These continues come before the PushFontSize below, so a skipped row
							// never leaves a pushed font size behind.
							continue;
						}
					}
					else if( i == 2 ){
						if( food2 == null ){
							continue;
						}
					}
					// + の表示
					if( i != 0 )
					{
						// The plus sign goes 10 px above the row top, in the gap between this row
						// and the previous one, so it never appears before the first row.
						apdat_.DrawSeb( g , x+4 , ny+15-25 , apdat_.resCom_.seb[6], apdat_.resCom_.img[13] , 14 );
					}	
								
					// 売っているか？
					bool blue = false;
					// blue marks the item as owned. The base dish counts as owned when its state_
					// is nonzero.
					if( i == 0 ){
						// メニュー
						if( rmenu.state_ != 0 ){
							blue = true;
						}
					}
					else if( i == 1 )
					{
						// 食材1
						int haveNum = food1.haveNum_;
						// Each of the two menuDev_selectFood slots that holds this same food id
						// adds one to the count. A food with haveNum_ of 0 that sits in slot 0
						// therefore still shows as owned. Empty slots are skipped.
						if( PlayerData.menuDev_selectFood[0] != null && PlayerData.menuDev_selectFood[0].id_ == food1.id_ )
						{	haveNum++;	}
						if( PlayerData.menuDev_selectFood[1] != null && PlayerData.menuDev_selectFood[1].id_ == food1.id_ )
						{	haveNum++;	}
						if( haveNum > 0 ){
							blue = true;
						}
					}
					else if( i == 2 )
					{
						//食材2
						int haveNum = food2.haveNum_;
						if( PlayerData.menuDev_selectFood[0] != null && PlayerData.menuDev_selectFood[0].id_ == food2.id_ )
						{	haveNum++;	}
						if( PlayerData.menuDev_selectFood[1] != null && PlayerData.menuDev_selectFood[1].id_ == food2.id_ )
						{	haveNum++;	}
						if( haveNum > 0 ){
							blue = true;
						}
					}
						
					//クリップできないので首撃表示でアイコン描く
					if( i == 0 ){
						g.DrawImage( apdat_.resCom_.img[112] , x , ny , rmenu.icon_%15*16 , rmenu.icon_/15*16 , 16 , 16 );
					}
					else if( i == 1 ){
						g.DrawImage( apdat_.resCom_.img[111] , x , ny , food1.icon_%15*16 , food1.icon_/15*16 , 16 , 16 );
					}
					else if( i == 2 ){
						g.DrawImage( apdat_.resCom_.img[111] , x , ny , food2.icon_%15*16 , food2.icon_/15*16 , 16 , 16 );
					}		
					
					// 文字描画
					if( blue ){
						g.SetColor( SC_WINDOW_BLUE );
					}
					else{
						g.SetColor( SC_WINDOW_GRAY );
					}
					// Size 11 is pushed for each row and popped at the end of the loop body, so
					// the stack is balanced on every path through one iteration.
					PushFontSize( g , 11 );
					if( i == 0 ){
						g.DrawString( rmenu.name_ , x+16+2 , ny+2 );
					}
					else if( i == 1 )
					{
						g.DrawString( food1.name_ , x+16+2 , ny+2 );
					}
					else if( i == 2 )
					{
						g.DrawString( food2.name_ , x+16+2 , ny+2 );
					}
								
					if( blue ){
						g.SetColor( SC_WINDOW_BLUE );
						// The trailing argument picks alignment. Throughout this method 2 goes
						// with centred positions such as x=120, and 4 with right edges.
						g.DrawString( "もってる" , x+152 , ny+2 , 2 );
					}
					else
					{
						g.SetColor( SC_WINDOW_RED );
						g.DrawString( "もってない" , x+152 , ny+2 , 2 );
					}
					BackFontSize( g );
				}
				
				// The finished-dish count is haveNum_ plus one for every time the dish id appears
				// in the menu_set of a non-null entry in now_store. For example, haveNum_ 1 with
				// the dish set in two stores gives 3.
				int menuHaveNum = menu.haveNum_;
				for( int i = 0 ; i < p_data.now_store.Length ; i++ )
				{
					if( p_data.now_store[i] == null ){
						continue;
					}
					for( int j = 0 ; j < p_data.now_store[i].menu_set.Length ; j++ )
					{
						if( p_data.now_store[i].menu_set[j] == menu.id_ ){
							menuHaveNum++;
						}
					}				
				}
				
				if( menuHaveNum > 0 ){
					g.SetColor( SC_WINDOW_BLUE );
					g.DrawString( LT("" , menuHaveNum) , 120 , 187 , 2 );
				}
				else
				{
					g.SetColor( SC_WINDOW_RED );
					g.DrawString( "完成品を所持していません" , 120 , 187 , 2 );					
				}		
	
				DrawEnExplainNotes( g , menu , null );
			}
			else if( type_ == TYPE_STORE_REPORT )
			{	// 月報
				// The monthly report layout is delegated entirely to Draw_storeReport.
				Draw_storeReport( g );
			}
			else if( type_ == TYPE_STORE_INFO_TOP )
			{	// 店情報
				GameView.AddTouch( 2 );
				
			
				// max is the number of vertical sections the scroll indicator shows: 4 on page 0
				// and 2 on the other pages. It is passed below as max-1. There are nowStoreNum+1
				// pages: page 0 covers all stores and page n covers store index n-1.
				int max = 4;
				if( page_ != 0 ){	max = 2;	}
				int tempMaxStore = p_data.nowStoreNum+1;
				apdat_.DrawWindow( g , 221 , 176 , 0 , LT( "店舗情報 <0>/<1>" , page_+1 + "\t" + tempMaxStore ) );
				apdat_.DrawBox( g , 16 , 67 , 223 , 188 );
				
				GameView.AddTouch( g , 1 , 49-frame_%20/5 , 51 , apdat_.resCom_.seb[28] , 3 , 16 );
				GameView.AddTouch( g , 1 , 188+frame_%20/5 , 51 , apdat_.resCom_.seb[28] , 0 , 18 );				
		
				// select_ 0 on page 0 falls through to the final else, the all-stores summary. On
				// a store page it shows that store's popularity bar instead. On store pages max is
				// 2, so only select_ 0 and 1 are in range there.
				if( select_ == 0 && page_ != 0 )
				{	// 店舗評価
					Draw_storePopularBar( g , page_-1 );
					apdat_.DrawVerticalScroll2( g , 224 , 79 , 4 , 122 , select_ , max-1 , 1 );
				}
				else if( select_ == 1 )
				{	// 収支グラフ
					if( page_ == 0 )
					{
						// Page 0 passes -1 and the other pages pass the store index page_-1.
						Draw_storeIncomeGraph( g , -1 );
					}
					else
					{
						Draw_storeIncomeGraph( g , page_-1 );
						
					}
					apdat_.DrawVerticalScroll2( g , 224 , 79 , 4 , 122 , select_ , max-1 , 1 );
				}
				else if( select_ == 2 || select_ == 3 )
				{	// レポート　現在営業中
					Draw_storeReport( g );
					apdat_.DrawVerticalScroll2( g , 224 , 79 , 4 , 122 , select_ , max-1 , 1 );
				}
				else
				{	// 店名
					int x;
					int y;
					y = 64;
					g.SetColor( SC_WINDOW_BLACK );
					if( Jp() ){
						g.DrawString( LT("<0> 全店舗",apdat_.save_.strs[0]) , 120 , y , 2 );
					}else{
						PushFontSize( g , 10 );
						g.DrawString( LT("<0> 全店舗",apdat_.save_.strs[0]) , 120 , y+1 , 2 );
						BackFontSize( g );
					}
					
					// Requires at least two entries in p_data.clerks starting at
					// subWin_topClerkId. Each entry is a JInteger used as an index into
					// clerkData_.
					ClerkData c1 = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt( p_data.subWin_topClerkId ) ).IntValue() ];
					ClerkData c2 = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt( p_data.subWin_topClerkId+1 ) ).IntValue() ];
					
					// The 20 px tall clip limits the clerk sprites, drawn 26 px lower, to the band
					// around the title line. PopClip restores the previous clip before anything
					// else is drawn.
					g.ClipRect( 0 , y-5 , 240 , 20 , true );
					if( Jp() ){
						HumanManager.Draw_clerk( g , tempDisp_human , 42 , y+26 , c1.id_ , 13 , 1 , c1.jobInfo_ , false , c1.job_ );
						HumanManager.Draw_clerk( g , tempDisp_human , 198 , y+26 , c2.id_ , 13 , 2 , c2.jobInfo_ , false , c2.job_ );
					}
					else
					{
						HumanManager.Draw_clerk( g , tempDisp_human , 36 , y+26 , c1.id_ , 13 , 1 , c1.jobInfo_ , false , c1.job_ );
						HumanManager.Draw_clerk( g , tempDisp_human , 204 , y+26 , c2.id_ , 13 , 2 , c2.jobInfo_ , false , c2.job_ );	
					}
					g.PopClip();
					x = 23;
					y = 87;
					g.SetColor( SC_WINDOW_BLACK );
					// The founding year is shown as ints[1]+1.
					g.DrawString( LT( "創業 <0>年" , apdat_.save_.ints[1]+1 ) , 120 , y , 2 );
				
					y = 107;
					g.SetColor( SC_WINDOW_BLUE );
					g.DrawString( "年間最高売上" , 23 , y , 1 );
					g.SetColor( SC_WINDOW_BLACK );
					g.DrawString( YEN( "円" , p_data.player_yearhighIncome ) , 215 , y+18 , 4 );
					
					
					// storeInfoTop_param[0..5] fill a two-column, three-row grid. Labels start at
					// x 24 and 156, and values are right-aligned at x 114 and 216, on rows 16 px
					// apart.
					if( Jp() )
					{
						y = 150;
						g.SetColor( SC_WINDOW_BLUE );
						g.DrawString( "食材発見" , 24 , y , 1 );
						g.DrawString( "計画実行" , 156 , y , 2 );
						g.SetColor( SC_WINDOW_BLACK );
						g.DrawString( LT("<0>種", p_data.storeInfoTop_param[0] ) , 114 , y , 4 );
						g.DrawString( LT("<0>枚", p_data.storeInfoTop_param[1] ) , 216 , y , 4 );
					
						y = 166;
						g.SetColor( SC_WINDOW_BLUE );
						g.DrawString( "ﾃｰﾌﾞﾙ発見" , 24 , y , 1 );
						g.DrawString( "ﾚｼﾋﾟ" , 156 , y , 2 );
						g.SetColor( SC_WINDOW_BLACK );
						g.DrawString( LT("<0>種", p_data.storeInfoTop_param[2] ) , 114 , y , 4 );
						g.DrawString( LT("<0>種", p_data.storeInfoTop_param[3] ) , 216 , y , 4 );
					
						y = 182;
						g.SetColor( SC_WINDOW_BLUE );
						g.DrawString( "客層" , 24 , y , 1 );
						g.DrawString( "店員" , 156 , y , 2 );
						g.SetColor( SC_WINDOW_BLACK );
						g.DrawString( LT("<0>組", p_data.storeInfoTop_param[4] ) , 114 , y , 4 );
						g.DrawString( LT("<0>人", p_data.storeInfoTop_param[5] ) , 216 , y , 4 );
					}
					else
					{
						// In other languages bias moves every row down 1 px, and bias2 shifts the
						// right-column labels 24 px left and left-aligns them. For "en-US" the
						// first label is pushed at size 8, otherwise size 10. That push is popped
						// at once, and the second push of size 10 stays active until the last row
						// is drawn.
						int bias = 1;
						int bias2 = -24;
						y = 150+bias;
						g.SetColor( SC_WINDOW_BLUE );
						if( bririlin.unity.util.Language.GetLanguageCode() == "en-US" ){
							PushFontSize( g , 8 );
						}
						else{
							PushFontSize( g , 10 );
						}
						g.DrawString( "食材発見" , 24 , y+1, 1 );
						BackFontSize( g );
						PushFontSize( g , 10 );
						g.DrawString( "計画実行" , 156+bias2 , y , 1 );
						g.SetColor( SC_WINDOW_BLACK );
						g.DrawString( LT("<0>種", p_data.storeInfoTop_param[0] ) , 114 , y , 4 );
						g.DrawString( LT("<0>枚", p_data.storeInfoTop_param[1] ) , 216 , y , 4 );
					
						y = 166+bias;
						g.SetColor( SC_WINDOW_BLUE );
						g.DrawString( "ﾃｰﾌﾞﾙ発見" , 24 , y , 1 );
						g.DrawString( "ﾚｼﾋﾟ" , 156+bias2 , y , 1 );
						g.SetColor( SC_WINDOW_BLACK );
						g.DrawString( LT("<0>種", p_data.storeInfoTop_param[2] ) , 114 , y , 4 );
						g.DrawString( LT("<0>種", p_data.storeInfoTop_param[3] ) , 216 , y , 4 );
					
						y = 182+bias;
						g.SetColor( SC_WINDOW_BLUE );
						g.DrawString( "客層" , 24 , y , 1 );
						g.DrawString( "店員" , 156+bias2 , y , 1 );
						g.SetColor( SC_WINDOW_BLACK );
						g.DrawString( LT("<0>組", p_data.storeInfoTop_param[4] ) , 114 , y , 4 );
						g.DrawString( LT("<0>人", p_data.storeInfoTop_param[5] ) , 216 , y , 4 );
						BackFontSize( g );
					}
					
					apdat_.DrawVerticalScroll2( g , 224 , 79 , 4 , 122 , select_ , max-1 , 1 );
				}
			}
			else if( type_ == TYPE_GUEST_STOREEVA )
			{	// 店舗評価
			}
			else if( type_ == TYPE_CLERK_ALL )
			{	// 店員一覧
				// The clerk list has four column sets chosen by page_, which is why the title's
				// total is a fixed 4.
				apdat_.DrawWindow( g , 217 , 175 , 0 , LT("店員一覧 <0>/4" , page_+1) );
				apdat_.DrawBox( g , 20 , 69 , 221 , 205 );
				
				GameView.AddTouch( g , 1 , 49-frame_%20/5 , 52 , apdat_.resCom_.seb[28] , 3 , 16 );
				GameView.AddTouch( g , 1 , 188+frame_%20/5 , 52 , apdat_.resCom_.seb[28] , 0 , 18 );				
				int x;
				int y;
					
				x = 0;
				
				
				// Header labels come from CLERKALL_TOPNAME[page_], with positions tuned per
				// language. In some non-Japanese branches x is set to 1 and reused as a 1 px
				// downward nudge before x is reassigned for the rows.
				y = 67;
				g.SetColor( SC_WINDOW_BLACK );
				if( page_ == 0 )
				{
					if( Jp() ){
						g.DrawString( CLERKALL_TOPNAME[0][0] , 60 , y );
						g.DrawString( CLERKALL_TOPNAME[0][1] , 127 , y );
						g.DrawString( CLERKALL_TOPNAME[0][2] , 178 , y );
					}
					else
					{
						if( bririlin.unity.util.Language.GetLanguageCode() == "en-US" ){
							x = 1;
							PushFontSize( g, 10 );
							g.DrawString( CLERKALL_TOPNAME[0][0] , 54 , y+x );
							g.DrawString( CLERKALL_TOPNAME[0][1] , 120 , y+x );
							g.DrawString( CLERKALL_TOPNAME[0][2] , 172 , y+x );
							BackFontSize( g );	
						}
						else
						{
							PushFontSize( g, 10 );
							g.DrawString( CLERKALL_TOPNAME[0][0] , 54 , y, 4 );
							g.DrawString( CLERKALL_TOPNAME[0][1] , 156 , y, 4 );
							g.DrawString( CLERKALL_TOPNAME[0][2] , 210 , y, 4 );
							BackFontSize( g );	
						}
						
					}
				}
				else if( page_ == 1 )
				{
					if( Jp() ){
						g.DrawString( CLERKALL_TOPNAME[1][0] , 52 , y );
						g.DrawString( CLERKALL_TOPNAME[1][1] , 96 , y );	
						g.DrawString( CLERKALL_TOPNAME[1][2] , 161 , y );
					}
					else
					{
						if( bririlin.unity.util.Language.GetLanguageCode() == "en-US" ){
							x = 1;
							PushFontSize( g, 10 );
							g.DrawString( CLERKALL_TOPNAME[1][0] , 58 , y+x );
							g.DrawString( CLERKALL_TOPNAME[1][1] , 105 , y+x );	
							g.DrawString( CLERKALL_TOPNAME[1][2] , 174 , y+x );
							BackFontSize( g );	
						}
						else
						{
							PushFontSize( g, 10 );
							g.DrawString( CLERKALL_TOPNAME[1][0] , 88 , y, 4 );
							g.DrawString( CLERKALL_TOPNAME[1][1] , 135 , y, 4 );	
							g.DrawString( CLERKALL_TOPNAME[1][2] , 209 , y, 4 );
							BackFontSize( g );	
						}
					}
				}
				else if( page_ == 2 )
				{
					if( Jp() ){
						g.DrawString( CLERKALL_TOPNAME[2][0] , 60 , y );
						g.DrawString( CLERKALL_TOPNAME[2][1] , 143 , y );
					}
					else
					{
						x = 1;
						PushFontSize( g, 10 );
						g.DrawString( CLERKALL_TOPNAME[2][0] , 60 , y+x );
						g.DrawString( CLERKALL_TOPNAME[2][1] , 143 , y+x );
						BackFontSize( g );	
					}
				}
				else if( page_ == 3 )
				{
					if( Jp() ){
						g.DrawString( CLERKALL_TOPNAME[3][0] , 57 , y );
						g.DrawString( CLERKALL_TOPNAME[3][1] , 91 , y );
						g.DrawString( CLERKALL_TOPNAME[3][2] , 160 , y );
					}
					else
					{
						if( bririlin.unity.util.Language.GetLanguageCode() == "en-US" ){
							x = 1;
							PushFontSize( g, 10 );
							g.DrawString( CLERKALL_TOPNAME[3][0] , 55 , y+x );
							g.DrawString( CLERKALL_TOPNAME[3][1] , 88 , y+x );
							g.DrawString( CLERKALL_TOPNAME[3][2] , 145 , y+x );
							BackFontSize( g );	
						}
						else
						{
							PushFontSize( g, 10 );
							g.DrawString( CLERKALL_TOPNAME[3][0] , 55 , y+x );
							g.DrawString( CLERKALL_TOPNAME[3][1] , 113 , y+x, 2 );
							g.DrawString( CLERKALL_TOPNAME[3][2] , 185 , y+x, 4 );
							BackFontSize( g );	
						}
					}
				}		
							
				// At most 8 rows of 16 px are drawn, starting at index scrollValue_. Highlighting
				// and touch ids use the absolute index i, not the visible row. With scrollValue_
				// 3, clerk 5 is drawn in visible row 2 at y=117 and registers touch id 0x20005.
				x = 24;
				y = 85;
				for( int i = scrollValue_ ; i < p_data.clerks.Size() ; i++ )
				{
					int cI = i-scrollValue_;
					if( cI >= 8 ){ break; }
					int ny = y+16*cI;
					
					if( select_ == i )
					{
						g.SetColor( SC_WINDOW_SELECT );
						g.FillRect( x , ny , 190 , 16 );
					}
					
					GameView.AddTouch( g , 		11 , x , ny , 190 , 16 , 0x20000+i );	
					
					ClerkData clerk = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt( i ) ).IntValue()];
					
					// The sprite is drawn well below the row, and the 16x16 clip keeps only a
					// portion of it as a row icon.
					g.ClipRect( x+3 , ny , 16 , 16 , true );
					HumanManager.Draw_clerk( g , tempDisp_human , x+11, ny+27+2 , clerk.id_ , 13 , 1 , clerk.jobInfo_ , false , clerk.job_ );
					g.PopClip();
					
					// page 0 shows disp_v entries 2 and 3, and page 1 shows entries 0 and 1.
					int[] clerkData = clerk.disp_v;
	
					if( page_ == 0 )
					{	// 肩書き	
						g.SetColor( SC_WINDOW_BLACK );
						if( Jp() ){
							g.DrawString( clerk.name_ , x+25 , ny+2 );
							apdat_.DrawNumImage( g , 6 , clerkData[2] , x+121 , ny+4 , 0 , 4 );
							apdat_.DrawNumImage( g , 6 , clerkData[3] , x+173 , ny+4 , 0 , 4 );
						}
						else
						{
							int bias = 1;
							PushFontSize( g , 10 );
							g.DrawString( clerk.name_ , x+25 , ny+2+bias );
							BackFontSize( g );
							
							apdat_.DrawNumImage( g , 6 , clerkData[2] , x+121+10 , ny+4 , 0 , 4 );
							apdat_.DrawNumImage( g , 6 , clerkData[3] , x+173+8 , ny+4 , 0 , 4 );
						}
					}
					else if( page_ == 1 )
					{	// 能力値
						if( Jp() ){
							apdat_.DrawNumImage( g , 6 , clerkData[0] , x+49 , ny+4 , 0 , 4 );
							apdat_.DrawNumImage( g , 6 , clerkData[1] , x+92 , ny+4 , 0 , 4 );
							// The salary digits with separators and the currency sprite are both
							// placed at x 195.
							apdat_.DrawNumImageComma( g , 6 , clerk.salary_ , 195 , ny+4 , 0 , 0 , 4 );
							apdat_.DrawSeb( g , 195 , ny+4 , apdat_.resCom_.seb[6], apdat_.resCom_.img[13] , 12 );
						}
						else
						{
							apdat_.DrawNumImage( g , 6 , clerkData[0] , x+49+12 , ny+4 , 0 , 4 );
							apdat_.DrawNumImage( g , 6 , clerkData[1] , x+92+16 , ny+4 , 0 , 4 );
							if( Jp() ){
								apdat_.DrawNumImageComma( g , 6 , clerk.salary_ , 197 , ny+4 , 0 , 0 , 4 );
								apdat_.DrawSeb( g , 197 , ny+4 , apdat_.resCom_.seb[6], apdat_.resCom_.img[13] , 12 );
							}
							else
							{
								// Outside Japanese the salary goes through DrawMoney_en at x 205
								// instead of digits plus sprite.
								apdat_.DrawMoney_en( g , 6 , clerk.salary_ , 205 , ny+4 , 0 , 0 , 4 );
							}			
						}
					}
					else if( page_ == 2 )
					{	// 勤務　総給与
						// Counts the set bits among the low 12 bits of goWorkMonthNum_, one per
						// month worked. For example, 0b1011 gives 3.
						int num = 0;
						for( int j = 0 ; j < 12 ; j++ )
						{
							if( bririlin.unity.util.BitUtil.Check( clerk.goWorkMonthNum_ , 1 << j ) )
							{	num++;	}
						}
						
						apdat_.DrawNumImage( g , 6 , num , x+52, ny+4 , 0 , 4 ); 
						g.SetColor( SC_WINDOW_BLACK );
						if( Jp() ){
							g.DrawString( "ヵ月" , x+52 , ny+3 );
						}
						else
						{
							g.DrawString( "ヵ月" , x+52+6 , ny+3 );
						}
						
						if( Jp() ){
							apdat_.DrawNumImageComma( g , 6 , clerk.totalSalary_ , 195 , ny+4 , 0 , 0 , 4 );
							apdat_.DrawSeb( g , 195 , ny+4 , apdat_.resCom_.seb[6], apdat_.resCom_.img[13] , 12 );
						}
						else
						{
							apdat_.DrawMoney_en( g , 6 , clerk.totalSalary_ , 203 , ny+4 , 0 , 0 , 4 );
						}
					}
					else if( page_ == 3 )
					{
						// Shows the level of the clerk's current job and lvUp_num_. The store is
						// shown 1-based, and nowStoreIndex -1 shows the 控室 label instead.
						apdat_.DrawNumImage( g , 6 , clerk.job_lv_[ clerk.job_id_ ] , x+48 , ny+4 , 0 , 4 );
						apdat_.DrawNumImage( g , 6 , clerk.lvUp_num_ , x+90 , ny+4 , 0 , 4 );
						g.SetColor( SC_WINDOW_BLACK );
						if( clerk.nowStoreIndex != -1 ){
							g.DrawString( LT( "<0>号店" , clerk.nowStoreIndex+1 ) , x+148 , ny+3 , 2 );
						}else{
							g.DrawString( "控室" , x+148 , ny+3 , 2 );
						}
					}

				}
				// The scroll indicator runs over positions 0..Size()-1 with a window of 8 rows.
				apdat_.DrawVerticalScroll2( g , 222 , 81 , 4 , 136 , scrollValue_ , p_data.clerks.Size()-1 , 8 );
			}
			else if( type_ == TYPE_STORE_POPULAR )
			{	// 店の知名度
				apdat_.DrawWindow( g , 221 , 176 , 0 , "店舗情報" );
				apdat_.DrawBox( g , 16 , 67 , 223 , 188 );
			
				// Shows only the popularity bar for nowStore_index, with no paging arrows.
				Draw_storePopularBar( g , nowStore_index );
				GameView.AddTouch( 2 , TouchOption.Create(2) );
			}
			else if( type_ == TYPE_NEWGAME )
			{	// 新規店開店
				// The new-store dialog has three selectable rows: select_ 0 is the name, 1 is the
				// first menu and 2 is start. They register touch ids 0x20000, 0x20001 and 0x20002
				// in that order.
				apdat_.DrawWindow( g , 221 , 159 , 0 , "新規開店" );
				apdat_.DrawBox( g , 18 , 76 , 226 , 103 );
				apdat_.DrawBox( g , 18 , 105 , 226 , 179 );
				
				int y;
				int w;
				int h;
				y = 74;
				g.SetColor( SC_WINDOW_BLACK );
				g.DrawString( "開店の準備" , 120 , y , 2 );
				// The 18 px clip trims both decorative sprites, drawn 23 px below y, to the band
				// around the heading.
				g.ClipRect( 0 , 70 , 240 , 18 , true );
				if( Jp() ){
					apdat_.DrawSeb( g , 170+15 , y+23 , apdat_.resCom_.seb[33], apdat_.resCom_.img[200] , 0 );
					apdat_.DrawSeb( g , 56 , y+23 , apdat_.resCom_.seb[62], apdat_.resCom_.img[199] , 1 );
				}
				else
				{
					int bias = 18;
					apdat_.DrawSeb( g , 170+15+bias , y+23 , apdat_.resCom_.seb[33], apdat_.resCom_.img[200] , 0 );
					apdat_.DrawSeb( g , 56-bias , y+23 , apdat_.resCom_.seb[62], apdat_.resCom_.img[199] , 1 );				
				}
				g.PopClip();
				
				y = 96;
				if( select_ == 0 )
				{
					g.SetColor( SC_WINDOW_SELECT );
					if( Jp() ){
						g.FillRect( 117 , y-2 , 90 , 17 );
					}
					else
					{
						g.FillRect( 112 , y-2 , 100 , 17 );					
					}
				}
				// The tap area for the name row is the 106 px wide base rectangle adjusted by the
				// four DLGSEL_TRECT[0] offsets.
				GameView.AddTouch( g , 		11 , 117+DLGSEL_TRECT[0][0] , y-2+DLGSEL_TRECT[0][1] , 106+DLGSEL_TRECT[0][2] , 17+DLGSEL_TRECT[0][3] , 0x20000 );	
				g.SetColor( SC_WINDOW_BLUE );
				g.DrawString( "お店の名前" , 28 , y );
				
				g.SetColor( SC_WINDOW_BLACK );
				g.DrawString( apdat_.frmTitle_.newGameName_ , 162 , y , 2 );

				y = 122;	
				g.SetColor( SC_WINDOW_BLUE );
				if( Jp() ){
				g.DrawString( "最初のﾒﾆｭｰ" , 28 , y );
				}
				else
				{
					PushFontSize( g , 11 );
					g.DrawString( "最初のﾒﾆｭｰ" , 28 , y );
					BackFontSize( g );				
				}
				// Left and right arrows for cycling initMenuSelect_. Their margins enlarge the hit
				// area beyond the sprite, more on the outer sides.
				GameView.AddTouch( g , 		18 , 111 , y+4 , apdat_.resCom_.seb[28] , 3 , 16 , TouchOption.Create().Margin(30,5,20,20) );
				GameView.AddTouch( g , 		18 , 212 , y+4 , apdat_.resCom_.seb[28] , 0 , 18 , TouchOption.Create().Margin(5,20,20,20) );
			
				if( select_ == 1 )
				{
					g.SetColor( SC_WINDOW_SELECT );
					g.FillRect( 129 , y-2 , 66 , 17 );
				}			
				GameView.AddTouch( g , 		27 , 119 , y-2-5 , 86 , 27 , 0x20001 );
				g.SetColor( SC_WINDOW_BLACK );
				g.DrawString( NEWGAME_BFORM_STR[p_data.initMenuSelect_] , 162 , y , 2 );
				y = 141;
				
				// Lists up to three menus whose flag_ has bit 1+initMenuSelect_ set. Choice 0
				// tests bit 1 (value 2), and choice 2 tests bit 3 (value 8). Rows go at y 141, 157
				// and 173, and the loop stops after the third match.
				int nei = 0;
				for( int i = 0 ; i < apdat_.menu_.Length ; i++ )
				{
					if( bririlin.unity.util.BitUtil.Check( apdat_.menu_[i].flag_ , (1<<(1+p_data.initMenuSelect_)) ) )
					{
						Menu menu = apdat_.menu_[i];
						int ny = y+16*nei;
						if( Jp() ){
							g.DrawImage( apdat_.resCom_.img[112] , 81 , ny , menu.icon_%15*16 , menu.icon_/15*16 , 16 , 16 );
							g.SetColor( SC_WINDOW_BLUE );
							g.DrawString( menu.name_ , 99 , ny );
						}
						else
						{
							int nx = 77;
							g.DrawImage( apdat_.resCom_.img[112] , nx , ny , menu.icon_%15*16 , menu.icon_/15*16 , 16 , 16 );
							g.SetColor( SC_WINDOW_BLUE );
							g.DrawString( menu.name_ , nx+18 , ny );
						}
						nei++;
						if( nei >= 3 ){
							break;
						}
					}
				}
							
				y = 196;

				bool nselected = false;
				if( select_ == 2 )
				{
					nselected = true;
				}
				h = y-2;
				string str = "ゲーム開始";
				// The start button is w+16 wide and centred on 120. Its tap area is 40 px wider
				// and 30 px taller. With w=60 the highlight spans x 82..158, and the tap area
				// starts at x 68 and is 116 wide.
				w = g.GetFont(null).StringWidth( str );
				if( nselected ){
					g.SetColor( SC_WINDOW_SELECT );
					g.FillRect( (120-(w+16)/2) , h , (w+16) , 16 );
				}
				int tcadd = 40;
				int tcadd2 = 30;
				GameView.AddTouch( g , 		11 , (120-(w+16)/2)+6-tcadd/2 , h-3-tcadd2/2 , (w+16)+tcadd , 16+tcadd2 , 0x20002 );
				g.SetColor( SC_WINDOW_BLACK );
				g.DrawString( str , 120 , h+2 , 2 );
				
				// A single cursor sprite is placed beside whichever row select_ names, using that
				// row's y.
				if( select_ == 0 )
				{
					y = 96;
					apdat_.resCom_.seb[ 30 ].Draw( g , 211 , y+6 , apdat_.resCom_.img , -1 );
				}
				else if( select_ == 1 )
				{
					y = 122;
					apdat_.resCom_.seb[ 30 ].Draw( g , 200 , y+6 , apdat_.resCom_.img , -1 );				
				}
				else if( select_ == 2 )
				{
					y = 196;
					apdat_.resCom_.seb[ 30 ].Draw( g , 159 , y+6 , apdat_.resCom_.img , -1 );				
				}
				
				
				
			}
			else if( type_ == TYPE_MENUPROVIDE_MAIN )
			{	// メニューの提供
				// clerkData_index and menu_index must be valid indices into clerkData_ and menu_.
				ClerkData clerk = apdat_.clerkData_[clerkData_index];
				Menu menu = apdat_.menu_[menu_index];
				
				apdat_.DrawWindow( g , 222 , 169 , 0 , "イベント" );
				apdat_.DrawBox( g , 15 , 141 , 224 , 187 );
				
				int y;
				int x;
				int w;
				int h;
				
				// 店員画像
				y = 71;
				x = 30;
				g.DrawImage( apdat_.resCom_.img[130] , x , y );
				HumanManager.Draw_clerk( g , tempDisp_human , 120 , y+71 , clerk.id_ , 13 , 2 , clerk.jobInfo_ , false , clerk.job_ );
								
				// The bubble is built from a left cap, a right cap and a w-wide middle slice taken
				// from the centre of the same image. Before anime_menuProvide_fuki[0] there is no
				// bubble. Between [0] and [1] it shows the first message, between [1] and [2]
				// none, and from [2] onward the result message.
				if( frame_ >= anime_menuProvide_fuki[0] )
				{
					w = 60;
					y = 87;
					if( frame_ < anime_menuProvide_fuki[1] )	
					{	// セリフ表示	
						apdat_.DrawSeb( g , 120-w/2-6 , y , apdat_.resCom_.seb[23] , apdat_.resCom_.img[37] , 0 );
						apdat_.DrawSeb( g , 120+w/2 , y , apdat_.resCom_.seb[23] , apdat_.resCom_.img[37] , 1 );
						g.DrawImage( apdat_.resCom_.img[37] , 120-w/2 , y , 36-w/2 , 0 , w , 21 );
						g.SetColor( SC_WINDOW_BLACK );
						g.DrawString( LT(Menu.MENUPROVIDE_MEM[0]) , 120 , y+3 , 2 );
					}
					else if( frame_ >= anime_menuProvide_fuki[2] )
					{
						apdat_.DrawSeb( g , 120-w/2-6 , y , apdat_.resCom_.seb[23] , apdat_.resCom_.img[37] , 0 );
						apdat_.DrawSeb( g , 120+w/2 , y , apdat_.resCom_.seb[23] , apdat_.resCom_.img[37] , 1 );
						g.DrawImage( apdat_.resCom_.img[37] , 120-w/2 , y , 36-w/2 , 0 , w , 21 );
						g.SetColor( SC_WINDOW_BLACK );
						// The message is picked by the size of the increase in
						// MENUPROVIDE_UPPARAM[2]: 0 or less gives entry 1, 1..4 gives entry 2, and
						// 5 or more gives entry 3.
						int msgNum = 1;
						if( Menu.MENUPROVIDE_UPPARAM[2] > 0 && Menu.MENUPROVIDE_UPPARAM[2] < 5 ){
							msgNum = 2;
						}else if( Menu.MENUPROVIDE_UPPARAM[2] >= 5 ){
							msgNum = 3;
						}
						g.DrawString( LT(Menu.MENUPROVIDE_MEM[msgNum]) , 120 , y+3 , 2 );					
					}
				}
				
				// From frame 10 to 49, fadd runs 0..39 and goes to RateConvert with the ranges
				// 0..30 and 93..135 to place the dish icon. From 50 to 61, (fadd%12)/4 shows pose
				// frames 0, 1 and 2 for four frames each. After that neither is drawn.
				if( frame_ >= 10 )
				{	// 料理表示
					if( frame_ < 50 ){
						int fadd = frame_-10;
						h = game.GameUtil.RateConvert( fadd , 0 , 30 , 93 , 135 , true );
			
						g.DrawImage( apdat_.resCom_.img[112] , 112 , h-16 , menu.icon_%15*16 , menu.icon_/15*16 , 16 , 16 );
					}
					else if( frame_ < 62 )
					{	// キメ
			 			int fadd = frame_ - 50;
			 			int add = (fadd%12)/4;
						apdat_.DrawSeb( g , 120 , 107+20 , apdat_.resCom_.seb[66], apdat_.resCom_.img[84] , add );
					}
				}
			
				// 文字描画
			
				y = 170;
				g.SetColor( SC_WINDOW_BLACK );
				// The opening sentence shows until anime_menuProvide[0], and the result line from
				// anime_menuProvide[1]. Frames between the two show no text.
				if( frame_ < anime_menuProvide[0] )
				{	// 1文目
					g.DrawString( LT("<0>を" , menu.name_) , 120 , y-8 , 2 );
					g.DrawString( "ごちそうしたところ…。" , 120 , y+8 , 2 );
				}
				else if( frame_ >= anime_menuProvide[1] )
				{	// 2行目
					
					// MENUPROVIDE_UPPARAM[0] indexes this table, so it must be 0..3.
					string[] str1 = new string[]{"EXP" , "魅力" , "速度" , "調理"};
					
					
					if( Menu.MENUPROVIDE_UPPARAM[2] > 0 ){
						if( Jp() )
						{					
							g.DrawString2( LT( "<co=0064FF><0></co>が<1>ｱｯﾌﾟしました。" , str1[Menu.MENUPROVIDE_UPPARAM[0]] + "\t" + Menu.MENUPROVIDE_UPPARAM[2] ) , 120 , y , 2 );
						}
						else
						{
							string sp0 = LT( "<co=0064FF><0></co>" , str1[Menu.MENUPROVIDE_UPPARAM[0]] );
							string sp1 = LT( "が<0>ｱｯﾌﾟしました。" , Menu.MENUPROVIDE_UPPARAM[2] );
							// The width of the coloured part is measured without its markup tags.
							// The label is then drawn left-aligned and the rest right-aligned so
							// that both, with a 6 px gap, are centred on 120. For example, swa 30
							// and swb 90 give all=126, so the text spans x 57 to 183.
							int swa = font.StringWidth(sp0) - font.StringWidth("<co=0064FF></co>");
							int swb = font.StringWidth(sp1);
							int all = swa + 6 + swb;
							g.DrawString2( sp0 , 120-all/2 , y , 1 );
							g.SetColor( SC_WINDOW_BLACK );
							g.DrawString2( sp1 , 120+all/2 , y , 4 );
						}
					}
					else
					{
						g.DrawString2( "効果はありませんでした…。" , 120 , y , 2 );
					}
				}
				
				y = 170+12+20;
				bool selected = false;
				// The OK button shows as selected only once frame_ reaches the last
				// anime_menuProvide threshold.
				if( frame_ >= anime_menuProvide[ anime_menuProvide.Length-1 ] )
				{	selected = true;	}
				Draw_btmMsg( g , "了解"	, y-2 , selected , selected );
				apdat_.DrawEffectSubWin( g );
			}
			else if( type_ == TYPE_MENU_EXPLAIN || type_ == TYPE_FOOD_EXPLAIN )
			{	// メニューや逸品の説明
				// One layout serves both cases: value1_ indexes menu_ for TYPE_MENU_EXPLAIN and
				// food_ otherwise, each with its own icon atlas.
				apdat_.DrawWindow( g , 222 , 140 , 0 , "説明" );
				apdat_.DrawBox( g , 12 , 87 , 228 , 172 );
				
				int w;
				int x;
				int y;
				
				int bx = 0;
				
				y = 81;
	
				if( type_ == TYPE_MENU_EXPLAIN )
				{	// 自分のメニューの説明
					Menu menu = apdat_.menu_[ value1_ ];
					
					string str = menu.name_;
					int width = 18+font.StringWidth( str );
					
					g.DrawImage( apdat_.resCom_.img[112] , 120-width/2 , y , menu.icon_%15*16 , menu.icon_/15*16 , 16 , 16 );
					g.SetColor( SC_WINDOW_BLACK );
					g.DrawString( str , 120-width/2+16+2 , y+2 );
				}
				else
				{	// 食材の説明
					Food food = apdat_.food_[ value1_ ];
					
					string str = food.name_;
					int width = 18+font.StringWidth( str );
					
					g.DrawImage( apdat_.resCom_.img[111] , 120-width/2 , y , food.icon_%15*16 , food.icon_/15*16 , 16 , 16 );
					g.SetColor( SC_WINDOW_BLACK );
					g.DrawString( str , 120-width/2+16+2 , y+2 );	
				}
				
				
				// Like the store summary, this requires two clerks in p_data.clerks starting at
				// subWin_topClerkId. Here the clip band is 23 px tall.
				ClerkData c1 = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt( p_data.subWin_topClerkId ) ).IntValue() ];
				ClerkData c2 = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt( p_data.subWin_topClerkId+1 ) ).IntValue() ];
				
				g.ClipRect( 0 , y-5 , 240 , 23 , true );
				HumanManager.Draw_clerk( g , tempDisp_human , 36 , y+26 , c1.id_ , 13 , 1 , c1.jobInfo_ , false , c1.job_ );
				HumanManager.Draw_clerk( g , tempDisp_human , 204 , y+26 , c2.id_ , 13 , 2 , c2.jobInfo_ , false , c2.job_ );	
				g.PopClip();

				// The prepared text layout is drawn at the ENEXPLAIN_POS origin, offset by 2 px
				// right and 4 px down.
				x = ENEXPLAIN_POS[0];
				y = ENEXPLAIN_POS[1];
				w = ENEXPLAIN_POS[2];
				bx = ENEXPLAIN_POS[3];
				textLay_.Draw( g , x+2 , y+4 );
								
				// The confirm button is always drawn in its selected state.
				Draw_btmMsg( g , "確認"	, 185 , true , true );
			}
		}
	}
}
