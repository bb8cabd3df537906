/*
 * Holds one combination rule: a base menu plus up to two foods gives a new menu. Load fills the
 * table fields from one tab-separated row. Serialize and Deserialize carry only the player's
 * progress (state_ and new_). GetNewRecipe searches the recipe array shared through AppData for a
 * row that matches.
 */
using java.lang;
using java.io;
using bririlin.unity.util;
using main;

namespace data
{
	public class Recipe : BaseData
	{
		public int menu_;					//	元のメニューID
		public int foodA_;					//	食材ID、-1はなし
		public int foodB_;					//	食材ID、-1はなし
		public int new_menu_;				//	できるメニューID
		public int state_;					//	0:未入手 1:入手済み
		public bool new_;					//	新規かどうか

		public Recipe()
		{
		}

		public Recipe( int no, string src )
		{
			Load( no, src );
		}

		//	データロード
		// Columns: id, menu, food A, food B, new menu.
		public void Load( int no, string src )
		{
			int idx = 0;
			string[] wval = StringUtil.Split( src, "\t" );
			id_ = JInteger.ParseInt(wval[idx++]);
			menu_ = JInteger.ParseInt(wval[idx++]);
			foodA_ = JInteger.ParseInt(wval[idx++]);
			foodB_ = JInteger.ParseInt(wval[idx++]);
			new_menu_ = JInteger.ParseInt(wval[idx++]);
		}

		//	データの保存
		public void Serialize( OutputStream os )
		{
			// Written as a short and then a boolean. Deserialize reads the same two values in the
			// same order, or every later record in the stream shifts.
			StreamUtil.WriteShort( os, (short)state_);
			StreamUtil.WriteBoolean( os, new_);
		}

		//	データの展開
		public void Deserialize( InputStream stream )
		{
			state_ = StreamUtil.ReadShort( stream );
			new_ = StreamUtil.ReadBoolean( stream );
		}

		/**
		* 元のメニューと2つの食材(順は問わない、nullはなし)に合うレシピ、なければnull。
		* 毎フレーム呼ばれる、何も変えない
		*/
		public static Recipe GetNewRecipe( Menu menu, Food food1, Food food2 )
		{
			// A missing food becomes -1, the table's value for an empty column. So (food 3, null)
			// gives a = 3, b = -1 and matches a row with foodA_ -1, foodB_ 3 as well as one with
			// foodA_ 3, foodB_ -1. menu is dereferenced, so it must not be null.
			int a = food1 == null ? -1 : food1.id_;
			int b = food2 == null ? -1 : food2.id_;
			Recipe[] recipes = AppData.GetInstance().recipe_;
			for( int loop1 = 0; loop1 < recipes.Length; loop1++ )
			{
				Recipe recipe = recipes[loop1];
				if( recipe.menu_ != menu.id_ )continue;
				if( (recipe.foodA_ == a && recipe.foodB_ == b) || (recipe.foodA_ == b && recipe.foodB_ == a) )
				{
					// The first matching row in array order is returned.
					return recipe;
				}
			}
			return null;
		}
	}
}
