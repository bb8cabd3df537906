/*
 * Holds the game's tables, texts and saves behind one shared instance that GetInstance creates on
 * its first call. At startup Load reads every table from StreamingAssets, then the system save.
 * Each table passes through ReadRows, and the id-keyed texts also pass through ReadTexts; each row
 * becomes one object whose id is its position among the kept rows. The game save writes save_ and
 * then the player state into one file, and LoadGame reads them back in that same order after
 * reloading the tables. The system save is a separate file that only holds sysSave_.
 */
using System.IO;
using UnityEngine;
using java.lang;
using java.io;
using bririlin.unity.util;
using data;

namespace main
{
	/// <summary>
	/// The game's tables, texts and resources, read from StreamingAssets/, and the saves. Other
	/// parts of AppData are in AppData.*.cs, one for each part of the game.
	/// </summary>
	public partial class AppData
	{
		// save_.ints: 0 day 0..29, 1 year, 2 month 0..11, 3 tick of the day 0..10799, 4 store slot
		// on screen, 12 read by the settings window, 18..57 Chang'an flags, 64..127 free for the
		// record of events run. lngs: 0 money. strs: 0 store name.
		public const int SAVE_INTS = 128;
		public const int SAVE_LNGS = 8;
		public const int SAVE_STRS = 4;
		// sysSave_.ints: 9 game cleared, 10 trophy 1..4, 14 currency 1 dollar; the other indexes are
		// free for the settings. lngs: 0 high score. strs: 0 high score store name.
		public const int SYSSAVE_INTS = 16;
		public const int SYSSAVE_LNGS = 4;
		public const int SYSSAVE_STRS = 4;
		public const string SAVE_FILE = "save.dat";
		public const string SYSSAVE_FILE = "system.dat";

		private static AppData instance_;

		public static string[] talks_;			//	会話 "キャラ\t次の会話\tページ\t..."
		public string[] systemMsgs_;			//	システムメッセージ
		public string[] newsTitles_;			//	ニュースの見出し
		public string[] newsTexts_;				//	ニュースの本文
		public string[] manualTexts_;			//	説明書のページ

		public Menu[] menu_;
		public Food[] food_;
		public ClerkData[] clerkData_;
		public Job[] job_;
		public Skill[] skill_;
		public Guest[] guest_;
		public Generation[] generation_;
		public Recipe[] recipe_;
		public FurnitureSet[] furnitureSet_;
		public Furniture[] furniture_;
		public Layout[] layout_;
		public Store[] store_;
		public ManagePlan[] mplan_;
		public FoodSeach[] fs_;
		public ChipModel[] changeChipModels_;
		public ChipModel[] commonChipModels_;

		public ResourceSet resCom_;
		public ResourceSet resChangeMapChip_;
		public ResourceSet resCommanMapChip_;
		public ResourceSet resFurniture_;
		public ResourceSet resMinigame_;

		/// <summary>
		/// Deserialize replaces these arrays with the lengths stored in the file, so after a load
		/// their sizes follow the file and not these constants.
		/// </summary>
		public SaveData save_ = new SaveData( SAVE_INTS, SAVE_LNGS, SAVE_STRS );
		public SaveData sysSave_ = new SaveData( SYSSAVE_INTS, SYSSAVE_LNGS, SYSSAVE_STRS );
		/// <summary>
		/// SaveGame sets this to 1 before opening the file, 2 before save_, 3 before the player
		/// state and 4 when done; after an exception its value shows the step that failed.
		/// </summary>
		public int saveLine_;					//	セーブがどこまで進んだか(失敗の表示用)

		// The art is not part of the game here: blank images and sprites, as many as the code
		// indexes.
		private AppData()
		{
			resCom_ = new ResourceSet( 270, 69 );
			resChangeMapChip_ = new ResourceSet( 300, 14 );
			resCommanMapChip_ = new ResourceSet( 400, 8 );
			resFurniture_ = new ResourceSet( 16, 16 );
			resMinigame_ = new ResourceSet( 11, 0 );
		}

		public static AppData GetInstance()
		{
			if( instance_ == null )
			{
				instance_ = new AppData();
			}
			return instance_;
		}

		/**
		* 起動時: 表、テキストとシステムセーブ
		*/
		public void Load()
		{
			// GameMain.Start calls this once, before the title form is shown.
			LoadTables();
			LoadSystem();
		}

		/**
		* 表とテキストを読み直す(新規ゲームとロードの前にも)
		*/
		public void LoadTables()
		{
			talks_ = ReadTexts( "talk.txt" );
			systemMsgs_ = ReadTexts( "system.txt" );
			manualTexts_ = ReadTexts( "manual.txt" );
			events_ = ReadTexts( "events.txt" );
			string[] news = ReadTexts( "news.txt" );
			// Both arrays have the same length as news, so a news id indexes both of them; ids
			// missing from the file stay null in both.
			newsTitles_ = new string[news.Length];
			newsTexts_ = new string[news.Length];
			for( int loop1 = 0; loop1 < news.Length; loop1++ )
			{
				if( news[loop1] == null )continue;
				// ReadTexts has already cut off the id, so the line "5\tTitle\tBody" arrives as
				// "Title\tBody" and becomes title "Title" and body "Body".
				string[] wA = StringUtil.Split( news[loop1], "\t" );
				newsTitles_[loop1] = wA[0];
				newsTexts_[loop1] = wA[1];
			}

			// Every table below follows the same steps: read the kept rows, size the array to the
			// row count, and pass each row its index. A row's id is therefore its position among
			// the non-comment, non-empty lines, not its line number in the file.
			string[] rows;
			rows = ReadRows( "food.txt" );
			food_ = new Food[rows.Length];
			for( int loop1 = 0; loop1 < rows.Length; loop1++ ){ food_[loop1] = new Food( loop1, rows[loop1] ); }
			rows = ReadRows( "menu.txt" );
			// This static array is given one slot per menu row before any Menu object is built.
			Menu.COMPATIBILITY_MENUFOOD = new int[rows.Length][];
			menu_ = new Menu[rows.Length];
			for( int loop1 = 0; loop1 < rows.Length; loop1++ ){ menu_[loop1] = new Menu( loop1, rows[loop1] ); }
			rows = ReadRows( "skill.txt" );
			skill_ = new Skill[rows.Length];
			for( int loop1 = 0; loop1 < rows.Length; loop1++ ){ skill_[loop1] = new Skill( loop1, rows[loop1] ); }
			rows = ReadRows( "job.txt" );
			job_ = new Job[rows.Length];
			for( int loop1 = 0; loop1 < rows.Length; loop1++ ){ job_[loop1] = new Job( loop1, rows[loop1] ); }
			rows = ReadRows( "clerk.txt" );
			clerkData_ = new ClerkData[rows.Length];
			for( int loop1 = 0; loop1 < rows.Length; loop1++ ){ clerkData_[loop1] = new ClerkData( loop1, rows[loop1] ); }
			rows = ReadRows( "generation.txt" );
			generation_ = new Generation[rows.Length];
			for( int loop1 = 0; loop1 < rows.Length; loop1++ ){ generation_[loop1] = new Generation( loop1, rows[loop1] ); }
			rows = ReadRows( "guest.txt" );
			guest_ = new Guest[rows.Length];
			for( int loop1 = 0; loop1 < rows.Length; loop1++ ){ guest_[loop1] = new Guest( loop1, rows[loop1] ); }
			rows = ReadRows( "recipe.txt" );
			recipe_ = new Recipe[rows.Length];
			for( int loop1 = 0; loop1 < rows.Length; loop1++ ){ recipe_[loop1] = new Recipe( loop1, rows[loop1] ); }
			rows = ReadRows( "furniture.txt" );
			furniture_ = new Furniture[rows.Length];
			for( int loop1 = 0; loop1 < rows.Length; loop1++ ){ furniture_[loop1] = new Furniture( loop1, rows[loop1] ); }
			rows = ReadRows( "furnitureset.txt" );
			furnitureSet_ = new FurnitureSet[rows.Length];
			for( int loop1 = 0; loop1 < rows.Length; loop1++ ){ furnitureSet_[loop1] = new FurnitureSet( loop1, rows[loop1] ); }
			rows = ReadRows( "layout.txt" );
			layout_ = new Layout[rows.Length];
			for( int loop1 = 0; loop1 < rows.Length; loop1++ ){ layout_[loop1] = new Layout( loop1, rows[loop1] ); }
			rows = ReadRows( "store.txt" );
			store_ = new Store[rows.Length];
			for( int loop1 = 0; loop1 < rows.Length; loop1++ ){ store_[loop1] = new Store( loop1, rows[loop1] ); }
			rows = ReadRows( "manageplan.txt" );
			mplan_ = new ManagePlan[rows.Length];
			for( int loop1 = 0; loop1 < rows.Length; loop1++ ){ mplan_[loop1] = new ManagePlan( loop1, rows[loop1] ); }
			rows = ReadRows( "foodsearch.txt" );
			fs_ = new FoodSeach[rows.Length];
			for( int loop1 = 0; loop1 < rows.Length; loop1++ ){ fs_[loop1] = new FoodSeach( loop1, rows[loop1] ); }
			rows = ReadRows( "chip_change.txt" );
			changeChipModels_ = new ChipModel[rows.Length];
			// Both chip tables use ChipModel, and the root constant passed here tells which of the
			// two sets a model belongs to.
			for( int loop1 = 0; loop1 < rows.Length; loop1++ ){ changeChipModels_[loop1] = new ChipModel( loop1, ChipModel.ROOT_CHANGE, rows[loop1] ); }
			rows = ReadRows( "chip_common.txt" );
			commonChipModels_ = new ChipModel[rows.Length];
			for( int loop1 = 0; loop1 < rows.Length; loop1++ ){ commonChipModels_[loop1] = new ChipModel( loop1, ChipModel.ROOT_COMMON, rows[loop1] ); }
		}

		// The rows of a table in StreamingAssets/, one a line; lines starting with # are comments.
		static string[] ReadRows( string name )
		{
			// The whole file is read at once. A missing file makes ReadAllLines throw, which stops
			// the table load.
			string[] lines = File.ReadAllLines( Path.Combine( Application.streamingAssetsPath, name ) );
			java.util.Vector rows = new java.util.Vector();
			for( int loop1 = 0; loop1 < lines.Length; loop1++ )
			{
				// Only lines that are fully empty or start with # are dropped; a line holding only
				// spaces is kept as a row.
				if( lines[loop1].Length == 0 || lines[loop1].StartsWith( "#" ) )continue;
				rows.AddElement( lines[loop1] );
			}
			// The rows are copied out of the Vector in the order they were added, so file order is
			// kept.
			string[] ret = new string[rows.Size()];
			for( int loop1 = 0; loop1 < ret.Length; loop1++ )
			{
				ret[loop1] = (string)rows.ElementAt( loop1 );
			}
			return ret;
		}

		// "id<TAB>text" lines: the text by its id (everything after the first tab); ids not given
		// stay null.
		static string[] ReadTexts( string name )
		{
			string[] rows = ReadRows( name );
			// Starting at -1 means a file with no rows gives an array of length 0.
			int max = -1;
			for( int loop1 = 0; loop1 < rows.Length; loop1++ )
			{
				// The first pass finds the highest id to size the array. For ids 0, 2 and 5 the
				// array has length 6, and slots 1, 3 and 4 stay null.
				max = System.Math.Max( max, JInteger.ParseInt( rows[loop1].Substring( 0, rows[loop1].IndexOf( '\t' ) ) ) );
			}
			string[] ret = new string[max + 1];
			for( int loop1 = 0; loop1 < rows.Length; loop1++ )
			{
				int tab = rows[loop1].IndexOf( '\t' );
				// Everything after the first tab is kept, including any further tabs. If an id
				// appears twice, the later line overwrites the earlier one.
				ret[JInteger.ParseInt( rows[loop1].Substring( 0, tab ) )] = rows[loop1].Substring( tab + 1 );
			}
			return ret;
		}

		// ---------------------------------------------------------------- save

		static string SavePath( string name )
		{
			// Both save files live in Unity's persistent data folder, not in StreamingAssets.
			return Path.Combine( Application.persistentDataPath, name );
		}

		/**
		* ゲームのセーブ: save_とプレイヤーの状態
		*/
		public void SaveGame()
		{
			saveLine_ = 1;
			OutputStream os = new FileOutputStream( SavePath( SAVE_FILE ) );
			try
			{
				saveLine_ = 2;
				// save_ must come before the player state, because LoadGame reads them back in
				// this order from the same stream.
				save_.Serialize( os );
				saveLine_ = 3;
				PlayerData.GetInstance().Serialize( os );
				saveLine_ = 4;
			}
			finally
			{
				// The stream is closed even when a write throws, and the exception still leaves
				// the method.
				os.Close();
			}
		}

		public bool IsSaveGame()
		{
			// Only the file's existence is checked, not whether its contents can be read.
			return File.Exists( SavePath( SAVE_FILE ) );
		}

		/**
		* ゲームのロード: 表を読み直してからセーブの状態を入れる
		*/
		public void LoadGame()
		{
			// The tables are reread first, so the loaded state is applied to freshly built tables.
			LoadTables();
			InputStream stream = new FileInputStream( SavePath( SAVE_FILE ) );
			try
			{
				// This order must match SaveGame: save_ first, then the player state.
				save_.Deserialize( stream );
				PlayerData.GetInstance().Deserialize( stream );
			}
			finally
			{
				stream.Close();
			}
		}

		public void DeleteGame()
		{
			// File.Delete does nothing when the file does not exist.
			File.Delete( SavePath( SAVE_FILE ) );
		}

		/**
		* システムのセーブ: 新規ゲームでも残るもの(設定、ハイスコア)
		*/
		public void SaveSystem()
		{
			OutputStream os = new FileOutputStream( SavePath( SYSSAVE_FILE ) );
			try
			{
				sysSave_.Serialize( os );
			}
			finally
			{
				os.Close();
			}
		}

		//	システムセーブがなければ初期値のまま
		public void LoadSystem()
		{
			// sysSave_ is reset and given the default volumes first. A file that exists then
			// replaces all three arrays, defaults included.
			sysSave_ = new SaveData( SYSSAVE_INTS, SYSSAVE_LNGS, SYSSAVE_STRS );
			NewSystemSettings();
			if( !File.Exists( SavePath( SYSSAVE_FILE ) ) )return;
			InputStream stream = new FileInputStream( SavePath( SYSSAVE_FILE ) );
			try
			{
				sysSave_.Deserialize( stream );
			}
			finally
			{
				stream.Close();
			}
		}

		// ---------------------------------------------------------------- helpers

		public static int Clamp( int v, int min, int max )
		{
			// The min test comes first, so if min is greater than max the result is min; for
			// example, v 4, min 5 and max 3 gives 5.
			return v < min ? min : (v > max ? max : v);
		}

		public static int ClampMax( int v, int max )
		{
			return v > max ? max : v;
		}

		public static int ClampMin( int v, int min )
		{
			return v < min ? min : v;
		}

		/**
		* 3桁ごとのカンマ: 1234567 -> "1,234,567"
		*/
		public static string CommaSeparate( long value )
		{
			string digits = JString.ValueOf( System.Math.Abs( value ) );
			string ret = "";
			for( int loop1 = 0; loop1 < digits.Length; loop1++ )
			{
				// A comma goes before every digit whose count of digits to its right is a multiple
				// of 3. For 12345 (5 digits), index 2 leaves 3 digits, so the result is "12,345".
				// The sign is added back only after grouping.
				if( loop1 > 0 && (digits.Length - loop1) % 3 == 0 )
				{
					ret += ",";
				}
				ret += digits[loop1];
			}
			return value < 0 ? "-" + ret : ret;
		}
	}
}
