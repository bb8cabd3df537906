/*
 * Defines the data for a game sub-window: type codes, label and setting tables, colours, per-form
 * state, and factory methods that build dialog, wait, talk, event and news forms. Each factory
 * creates a SubForm, sets type_ to one of the TYPE_ codes, and fills in the fields that kind of
 * form reads. Dialog text is broken into buttons, talk pages and event entries by splitting on tab
 * characters. Talk, event and news text is first filled in with an argument string through
 * StringUtil.Replace. Several static fields (allList, AllList, isBigMenu, tempDisp_human, the
 * colours and the explain state) are shared by every SubForm instance.
 */
using System;
using bririlin.unity.ui;
using java.lang;
using java.util;
using game;
using data;
using main;
using bririlin.unity.util;


namespace form
{
	public partial class SubForm : MyFormBase
	{
	    public int dialogId_ = -1;
	    
	    public int result_ = -1;
	    

		/// <summary>
		/// The values run 0 to 98 with no gaps and are stored in type_. A factory may assign one
		/// and then overwrite it, as MakeNoMymenu does: it builds a TYPE_DIALOG form and then
		/// changes it to TYPE_NO_MYMENU.
		/// </summary>
		public const int TYPE_TALK = 0;

        public const int TYPE_DIALOG = 1;

        public const int TYPE_DIALOG_CHARA = 2;

        public const int TYPE_MAIN_MENU = 3;

        public const int TYPE_MENU_MENU = 4;

        public const int TYPE_CLERK_MENU = 5;

        public const int TYPE_SETTING_MENU = 6;

        public const int TYPE_ACTION_MENU = 7;

        public const int TYPE_LIST_MENU = 8;

        public const int TYPE_INFO_MENU = 9;

        public const int TYPE_SYSTEM_MENU = 10;

        public const int TYPE_EVENT = 11;

        public const int TYPE_CONFIG = 12;

        public const int TYPE_MANUAL = 13;

        public const int TYPE_SAVE = 14;

        public const int TYPE_NEWS = 15;

        public const int TYPE_WAIT = 16;

        public const int TYPE_CLEARPOINT = 17;

        public const int TYPE_ENDING = 18;

        public const int TYPE_NO_MYMENU = 19;

        public const int TYPE_SAVE_MENU = 20;

        public const int TYPE_DIALOG_SYSTEM = 21;

        public const int TYPE_TEST_BUILD = 22;

        public const int TYPE_MAPCHANGE = 23;

        public const int TYPE_GUEST_INFO = 24;

        public const int TYPE_GUEST_INFO_FROM_G = 25;

        public const int TYPE_CLERK_INFO = 26;

        public const int TYPE_CLERK_INFO_FROM_MAIN = 27;

        public const int TYPE_CLERK_INFO_FROM_ALL = 28;

        public const int TYPE_CLERK_MANAGER = 29;

        public const int TYPE_CLERK_SELECT = 30;

        public const int TYPE_CLERK_JOBSELECT = 31;

        public const int TYPE_CLERK_SKILL_SELECT = 32;

        public const int TYPE_CLERK_ALL = 33;

        public const int TYPE_MENU_INFO = 34;

        public const int TYPE_MENU_GRAPH = 35;

        public const int TYPE_MENU_DEVELOP = 36;

        public const int TYPE_MENU_DEVELOP_FINISH = 37;

        public const int TYPE_MDEV_MENU_SELECT = 38;

        public const int TYPE_MDEV_FOOD_SELECT = 39;

        public const int TYPE_MDEV_CLERK_SELECT = 40;

        public const int TYPE_MENU_SET = 41;

        public const int TYPE_MENU_SELECT = 42;

        public const int TYPE_MENUSTREN_FOODSELECT = 43;

        public const int TYPE_MENUSTREN_UP = 44;

        public const int TYPE_LEADER_STUDY = 45;

        public const int TYPE_LEADER_STUDY2 = 46;

        public const int TYPE_TABLE_INFO = 47;

        public const int TYPE_TABLE_CHANGE = 48;

        public const int TYPE_STORE_START = 49;

        public const int TYPE_AREA_START = 50;

        public const int TYPE_TVNEWS = 51;

        public const int TYPE_AREA_INFO = 52;

        public const int TYPE_AREA_INFO_FROM_M = 53;

        public const int TYPE_PAYSALARY = 54;

        public const int TYPE_PAYSALARY_LIST = 55;

        public const int TYPE_FOODSEARCH_PLACE = 56;

        public const int TYPE_FOODSEARCH_MAIN = 57;

        public const int TYPE_FOODSEARCH_LIST = 58;

        public const int TYPE_MASKCLERK = 59;

        public const int TYPE_STORE_INFO = 60;

        public const int TYPE_GUEST_INFOALL = 61;

        public const int TYPE_SETLAYOUT = 62;

        public const int TYPE_GET_TABLE = 63;

        public const int TYPE_GET_GUEST = 64;

        public const int TYPE_GET_NEWMENU = 65;

        public const int TYPE_JOB_CHANGE = 66;

        public const int TYPE_JOB_CHANGE_SETSKILL = 67;

        public const int TYPE_JOB_MASTER = 68;

        public const int TYPE_NEW_DISH = 69;

        public const int TYPE_NEW_DISH_INFO = 70;

        public const int TYPE_CLERK_LIST = 71;

        public const int TYPE_REFORM = 72;

        public const int TYPE_STORE_NEWOPEN = 73;

        public const int TYPE_STORE_MOVE = 74;

        public const int TYPE_STORE_EXTEND = 75;

        public const int TYPE_MEDAL_INFO = 76;

        public const int TYPE_MEDAL_GET = 77;

        public const int TYPE_CLERK_JOBOFFER = 78;

        public const int TYPE_GUESTOLDER_MENUSELECT = 79;

        public const int TYPE_PUMPKIN = 80;

        public const int TYPE_RECIPE_GET = 81;

        public const int TYPE_RECIPE_DICTIONARY = 82;

        public const int TYPE_STORE_REPORT = 83;

        public const int TYPE_STORE_INFO_TOP = 84;

        public const int TYPE_GUEST_STOREEVA = 85;

        public const int TYPE_CHANGE_NOWSTOREINDEX = 86;

        public const int TYPE_STORE_POPULAR = 87;

        public const int TYPE_NEWGAME = 88;

        public const int TYPE_MENUPROVIDE = 89;

        public const int TYPE_MENUPROVIDE_MAIN = 90;

        public const int TYPE_GET_MONEY = 91;

        public const int TYPE_MENU_EXPLAIN = 92;

        public const int TYPE_FOOD_EXPLAIN = 93;

        public const int TYPE_JIUSI_MANAGE = 94;

        public const int TYPE_CHANGANXING_MAIN = 95;

        public const int TYPE_CHANGANXING_FU = 96;

        public const int TYPE_VIDEO_END = 97;

        public const int TYPE_CHANGANXING_INFO = 98;


		/// <summary>
		/// Static, so every SubForm instance shares this one list and its contents outlive any
		/// single form.
		/// </summary>
		public static System.Collections.Generic.List<data.Menu> allList = new System.Collections.Generic.List<data.Menu>();

	    /// <summary>
	    /// This is a separate list from allList even though the two names differ only in letter
	    /// case. Adding to one leaves the other unchanged.
	    /// </summary>
	    public static System.Collections.Generic.List<data.Menu> AllList = new System.Collections.Generic.List<data.Menu>();

	    public static bool            isBigMenu                      = true;

		/// <summary>
		/// The values run 0 to 24, the same range as the 25 indexes of MENU_STR.
		/// </summary>
		private const int MENU_MENU                        = 0;
        private const int MENU_JIUSI_MANAGE                = 1;       
        private const int MENU_PUMPKIN                	   = 2;
 
        private const int MENU_CLERKMANAGER                = 3;   
        private const int MENU_INFO                        = 4;   
        private const int MENU_SYSTEM              	       = 5;   

        private const int MENU_MENUDVELOP                  = 6;                                         
        private const int MENU_MENUSET                     = 7;   
        private const int MENU_STOREINFO                   = 8;   
        private const int MENU_AREA                	       = 9;   

        private const int MENU_DICTONARY               	   = 10;   
        private const int MENU_TARGET                      = 11;   
        private const int MENU_CLEARK_ALLINFO        	   = 12;   
        private const int MENU_SAVE                        = 13;   

        private const int MENU_CONFIG              	       = 14;   
        private const int MENU_TUTORIAL                    = 15;    
        private const int MENU_RANKING                     = 16;   
        private const int MENU_EXIT                        = 17; 

        private const int MENU_FOODSEARCH                  = 18; 
        private const int MENU_CONTINUE                    = 19;   
        private const int MENU_NEWGAME                     = 20;   
        private const int MENU_DELETE              	       = 21;   

        private const int MENU_TITLE               	       = 22;  
        private const int MENU_JIUSI_EVENT                 = 23;  
        private const int MENU_CHANGANXING_MAIN            = 24;  



        /// <summary>
        /// Holds two labels joined by a tab. InitDialog splits on "\t", so passing this string
        /// gives selectButtons_ two entries, at indexes 0 and 1.
        /// </summary>
        public const string BUTTONSTR_HAI_IIE              = "はい\tいいえ";

		private static readonly int[][] softLabels_ = {new []{ 0 , 0 }, new []{ 0 , 2 }, new []{ 0 , 2 },
			new []{ 3, 2 }, new []{ 0 , 2 }, new []{ 0 , 2 }, new []{ 0 , 2 },new []{ 0, 2 },new []{ 0 , 2 },new []{ 0 , 2 },new []{ 5 , 2 },
			new []{ 0, 0 },new []{ 0 , 2 }, new []{ 0 , 2 }, new []{ 0 , 2 }, new []{ 0 , 2 },new []{ 0 , 2 }, new []{ 0, 0 },new []{ 0, 0 },
			new []{ 0 , 2 }, new []{ 0 , 2 }, new []{ 0 , 2 }, new []{ 11 , 2 }, new []{ 7 , 2 }, new []{ 0 , 2 }, new []{ 0 , 2 },
			new []{ 17, 2 }, new []{ 17, 2 } , new []{ 17, 2 } , new []{ 14, 2 } , new []{ 17, 2 }, new []{ 9, 2 } , new []{ 0, 2 },
			new []{ 0 , 2 }, new []{ 0 , 2 }, new []{ 0 , 2 }, new []{ 19 , 2 }, new []{ 0, 0 }, new []{ 0 , 2 }, new []{ 0 , 2 },
			new []{ 0 , 2 } , new []{ 8 , 2 } , new []{ 0 , 2 } , new []{ 0 , 2 }, new []{ 0, 0 }, new []{ 0 , 2 }, new []{ 0 , 2 },
			new []{ 0 , 2 }, new []{ 16 , 2 }, new []{ 0 , 2 }, new []{ 0 , 2 }, new []{ 0 , 2 }, new []{ 0 , 2 },new []{ 0 , 2 },
			new []{ 0, 0 },new []{ 0, 2 } , new []{ 0, 2 } , new []{ 0 , 0 }, new []{ 0 , 2 }, new []{ 0 , 2 }, new []{ 0 , 2 }, new []{ 0 , 2 },
			new []{ 0 , 2 }, new []{ 0 , 0 },new []{ 0 , 0 },new []{ 0 , 0 }, new []{ 0, 0 }, new []{ 0 , 2 } , new []{ 0 , 2 }, new []{ 0 , 0 },
			new []{ 0, 0 }, new []{ 0 , 2 }, new []{ 0, 0 },new []{ 0, 0 },new []{ 0, 0 },new []{ 0, 0 }, new []{ 0 , 2 }, new []{ 0 , 2 },
			new []{ 0 , 2 }, new []{ 0 , 2 }, new []{ 0 , 2 }, new []{ 0 , 0 }, new []{ 2 , 2 }, new []{ 0 , 2 }, new []{ 0 , 2 }, new []{ 0 , 2 },
			new []{ 0 , 0 }, new []{ 0 , 2 }, new []{ 0 , 2 }, new []{ 0 , 2 }, new []{ 0 , 0 }, new []{ 0 , 0 }, new []{ 0 , 2 }, new []{ 0 , 2 },
			new []{ 0 , 2 }, new []{ 0 , 2 }, new []{ 0 , 2 }, new []{ 0 , 2 }, new []{ 0 , 2 }, new []{ 0 , 2 }};

		private static readonly string[] MENU_STR  = {"料理ﾒﾆｭｰ", "酒肆经营", "食材の購入", "店員編成", "情報を見る", "ｼｽﾃﾑを設定", "ﾒﾆｭｰ開発", "ﾒﾆｭｰｾｯﾄ", 
			"店舗情報",  "周辺地域", "ﾚｼﾋﾟ辞典", "客層一覧", "店員一覧", "セーブ", "設定変更",  "遊び方", "ハイスコア", "ｹﾞｰﾑ終了", "食材探し", "続きから", 
			"最初から", "削除する", "タイトルへ", "酒肆事件", "长安行" }; 

		/// <summary>
		/// Each index is the one before plus one, so they run 0 to 5. CONFIG_NAMES,
		/// CONFIG_VALUE_NAMES, CONFIG_VALUES and CONFIG_VALUE_MAX each hold six entries, one per
		/// index. Static initialisers run in textual order, so each of these fields must stay below
		/// the field it adds to; otherwise it would read 0.
		/// </summary>
		internal static readonly int CONFIG_REPORT = 0;
		internal static readonly int CONFIG_QUALITY = CONFIG_REPORT + 1;
		internal static readonly int CONFIG_SPEED = CONFIG_QUALITY + 1;
		internal static readonly int CONFIG_BGM = CONFIG_SPEED + 1;
		internal static readonly int CONFIG_SE = CONFIG_BGM + 1;
		internal static readonly int CONFIG_ORIENTATION = CONFIG_SE + 1;
		

		internal static readonly string[] CONFIG_NAMES = {"収支報告", "画面", "ｽﾋﾟｰﾄﾞ", "BGM", "効果音", "画面回転"};

		/// <summary>
		/// The BGM and SE slots (indexes 3 and 4) hold empty arrays. Their CONFIG_VALUE_MAX entries
		/// are 6, so those two settings have a range but no named values.
		/// </summary>
		internal static readonly string[][] CONFIG_VALUE_NAMES = 
			{new [] {"ON", "OFF"}, new [] {"描画優先", "速度優先"}, new [] {"高速", "普通"}, new string[0], new string[0],
				new [] {"自動", "固定"}};

		internal static readonly int[] CONFIG_VALUES = {0x060000, 0x070000, 0x80000, 0x90000, 0x0a0000, 0xC0000};
		internal static readonly bool[] CONFIG_VALUE_REVERSE = {false, true, true, false, false, false, false};
		/// <summary>
		/// Where a setting has named values, its maximum equals its number of names. For example,
		/// CONFIG_SPEED (2) has two names and a max of 2.
		/// </summary>
		internal static readonly int[] CONFIG_VALUE_MAX = {2, 2, 2, 6, 6, 2};
		

		/// <summary>
		/// The same chain with a currency setting inserted at 5, which moves orientation from 5 to
		/// 6. The CONFIG_EN_ arrays must be indexed with these constants, not the CONFIG_ ones. For
		/// example, CONFIG_ORIENTATION is 5, but CONFIG_EN_NAMES[5] is the currency label. All five
		/// CONFIG_EN_ arrays below hold seven entries.
		/// </summary>
		internal static readonly int CONFIG_EN_REPORT = 0;
		internal static readonly int CONFIG_EN_QUALITY = CONFIG_EN_REPORT + 1;
		internal static readonly int CONFIG_EN_SPEED = CONFIG_EN_QUALITY + 1;
		internal static readonly int CONFIG_EN_BGM = CONFIG_EN_SPEED + 1;
		internal static readonly int CONFIG_EN_SE = CONFIG_EN_BGM + 1;
		internal static readonly int CONFIG_EN_CURRENCY = CONFIG_EN_SE + 1;
		internal static readonly int CONFIG_EN_ORIENTATION = CONFIG_EN_CURRENCY + 1;


		internal static readonly string[] CONFIG_EN_NAMES = {"収支報告", "画面", "ｽﾋﾟｰﾄﾞ", "BGM", "効果音","通貨単位", "画面回転"};

		internal static readonly string[][] CONFIG_EN_VALUE_NAMES = 
			{new [] {"ON", "OFF"}, new [] {"描画優先", "速度優先"}, new [] {"高速", "普通"},
				new string[0], new string[0], new [] {"円", "ドル"}, new [] {"自動", "固定"}  };

		internal static readonly int[] CONFIG_EN_VALUES = {0x060000, 0x070000, 0x80000, 0x90000, 0x0a0000, 0x0b0000,0xC0000};
		internal static readonly bool[] CONFIG_EN_VALUE_REVERSE = {false, true, true, false, false, false, false};
		internal static readonly int[] CONFIG_EN_VALUE_MAX = {2, 2, 2, 6, 6, 2, 2};		


		/// <summary>
		/// Each colour is packed once, when the class is first initialised. The public ones are
		/// static and not readonly, so assigning one changes it for every form.
		/// </summary>
		private static int SC_MAINMENU_SELECT                 = Graphics.GetColorOfRGB(250, 250, 250);
		private static int SC_MAINMENU_NOTSELECT              = Graphics.GetColorOfRGB(98,53,8);

		public static int SC_WINDOW_TITLE                    = Graphics.GetColorOfRGB(250, 250, 250);
		public static int SC_WINDOW_BLACK                    = Graphics.GetColorOfRGB(92,51,31);

		public static int SC_WINDOW_WHITE                    = Graphics.GetColorOfRGB(255,227,217);
		public static int SC_WINDOW_RED                      = Graphics.GetColorOfRGB(255, 100, 25);
	    public static int SC_WINDOW_BLUE                     = Graphics.GetColorOfRGB(0, 100, 255);

        public static int SC_WINDOW_SELECT                   = Graphics.GetColorOfRGB(255,187,76);
        public static int SC_WINDOW_GRAY                     = Graphics.GetColorOfRGB(156,155,155);

		public static readonly string[] TROPHY_NAME = {"", "小さい銅の", "銅の", "銀の", "金のｶｲﾛ" };
	    private static readonly int[] anime_jobChange      = {10, 20, 80, 90, 105};
	    private static readonly int[] anime_menuProvide    = {60,95,120};
	    private static readonly int[] anime_menuProvide_fuki    = {50,80,95};
	    /// <summary>
	    /// A single Human shared by all SubForm instances, so anything written to it is seen by
	    /// every form.
	    /// </summary>
	    public  static Human tempDisp_human                = new Human();
	    
	    public static int FADE_TIME_V                      = 30;
	    public static int FADE_TIME_WAIT                   = 40;
	    public static int NEWOPEN_WAIT                     = 25;

	    private int err_line;
	    private string err_method   = "";

		/// <summary>
		/// These tables are instance fields, not static, so each SubForm allocates its own copies
		/// when it is constructed.
		/// </summary>
		private int[] anime_develFinish                    = {33, 50, 70, 110, 120, 120, 150, 160, 180};
		private int[] anime_strenFinish                    = {33, 50, 70, 110, 120, 120, 150};
		private int[] anime_getTable                       = {5, 25};
		/// <summary>
		/// The two offset tables differ in length, 27 and 25 entries, so a per-frame index into
		/// them needs a separate bound for each.
		/// </summary>
		private int[] EVENT_HAPPY_ANIME_OY                 = {13, 11, 10, 9, 7, 6, 5, 4, 3, 2, 1, 0, 0, 0, 0, 0, 1, 1, 2, 3, 3, 2, 2, 1, 1, 0, 0};
		private int[] EVENT_SAD_ANIME_OY                   = {0, 0, 1, 1, 2, 2, 3, 4, 4, 5, 5, 6, 6, 7, 7, 6, 5, 4, 3, 2, 1, 1, 1, 2, 3};
		/// <summary>
		/// Holds eight positions, matching MENUGRAPH_NUM. MENUGRAPH_POINTPOS has a ninth point,
		/// (75,130), which lies midway between entries 0 and 4 (y 90 and 170) and between entries 2
		/// and 6 (x 115 and 35).
		/// </summary>
		private int[][] MENUGRAPH_RECTPOS                  = {new []{ 70, 78 }, new []{ 105, 89 }, new []{ 117, 125 }, new []{ 105, 159 }, new []{ 70, 169 }, new []{ 34, 159 }, new []{ 23, 125 }, new []{ 34, 89 }};
		private int[][] MENUGRAPH_POINTPOS                 = {new []{ 75, 90 }, new []{ 103, 102 }, new []{ 115, 130 }, new []{ 103, 158 }, new []{ 75, 170 }, new []{ 47, 158 }, new []{ 35, 130 }, new []{ 47, 102 }, new []{ 75, 130}};
		internal int[][] MENUGRAPH_OFF                     = {new []{ 0, -1 }, new []{ 1, 0 }, new []{ 0, 1 }, new []{ -1, 0 }};
		private string[] NEWGAME_BFORM_STR                 = {"和食メイン","中華メイン","洋食メイン","軽食メイン"};
		public  const string HISHOKO_NAME                  = "上糸レス子";					
	    public  const string PUMPKIN_NAME                  = "ﾊﾟﾝﾌﾟｷﾝ商会";					

	    private const int EVENTMSG_ANIME_TIME              = 60;

	    public const int CP2_MENU                          = 0;
	    public const int CP2_KIT                           = 1;
	    public const int CP2_HALL                          = 2;
	    public const int CP2_SELE                          = 3;
	    public const int CP2_STBODY                        = 5;

	    private const int MENUGRAPH_NUM                    = 8;

	    public const int ADD_TSIZE                         = 30;
	    public const int MENUSET_TOPINDEX                  = 99;
	    public const int UPARROW_ADDH                      = -10;

	    private const int KEYBOARDINPUT_ID_STORENAME       = 1;

	    public const int C_WAIT                            = 15;

	    private data.PlayerData p_data;

		private Vector getGuestMem_v                       = new Vector();

	    /// <summary>
	    /// Every constructor passes 4 to the base class, sets untilActiveHide_ to true and sets
	    /// udArrowCnt to 200. This one leaves type_ at 0, which is TYPE_TALK, until a factory
	    /// assigns another type.
	    /// </summary>
	    public SubForm() : base(4)
	    {                    
	        untilActiveHide_ = true;
	        udArrowCnt = 200;
	    }

	    /// <summary>
	    /// Assigns type_ directly, so factories such as MakeWait and MakeSystemDialog need not set
	    /// it afterwards.
	    /// </summary>
	    public SubForm(int type) : base(4)
	    {
			type_ = type;
			select_ = 0;
			untilActiveHide_ = true;
	        udArrowCnt = 200;
		}

	    /// <summary>
	    /// Also stores a caller-chosen integer in value1_. Nothing else here uses that field.
	    /// </summary>
	    public SubForm(int type, int value1) : base(4)
	    {
	        type_ = type;
	        select_ = 0;
	        untilActiveHide_ = true;
	        value1_ = value1;

	        udArrowCnt = 200;
	    }

	    /// <summary>
	    /// Stores a position in x_ and y_. The factories below reset both to 0.
	    /// </summary>
	    public SubForm(int type, int x, int y) : base(4)
	    {
	        type_ = type;
	        x_ = x;
	        y_ = y;
	        select_ = 0;
	        untilActiveHide_ = true;

	        udArrowCnt = 200;
	    }

		/// <summary>
		/// Holds one of the TYPE_ codes. It is public, and factories commonly assign it after
		/// construction.
		/// </summary>
		public int type_;

		private int scrollMaximum_;

		private int scrollValue_;

		public bool untilActiveHide_;

		/// <summary>
		/// For dialogs, this is the index of the highlighted button in selectButtons_. InitDialog
		/// resets it to 0. A caller of the three-argument MakeDialog must pass an index below the
		/// number of buttons.
		/// </summary>
		public int select_;

		private int[] selectPosition_;

		private int x_;

		private int y_;

		private int loopCounter_;

		public int frame_;

		public int frame2_;

		private string name_;

		private TextLayout textLay_;

		private int[][] menus_;

		/// <summary>
		/// Filled by InitDialog from a tab-separated string. An empty string is first replaced by a
		/// single default label, so a dialog built through InitDialog has at least one button.
		/// </summary>
		private string[] selectButtons_;

		public int value1_;

		public int value2_;
		
		private string text_;

		/// <summary>
		/// The pages of a talk form, one page per tab-separated piece of text. textIdx_ points at
		/// the page currently loaded into textLay_ and starts at 0.
		/// </summary>
		private string[] textAry_;

		private int textIdx_;

		/// <summary>
		/// Set only by MakeNews, as the number of six-line pages the laid-out news text fills.
		/// </summary>
		private int pagesNum_;

		public int page_;

		public int page2_;

		public int humanCharaIndex_;

		private SubForm dialog_;

		private SubForm subForm_;

		public DelayEvent delayEvent_;

		

		private string talkArg_;

		/// <summary>
		/// Read from the second tab field of talk data in the id-based MakeTalkForm. The
		/// direct-text overload sets it to -1.
		/// </summary>
		private int nextIndex_;

		public int humanIndex_;
		
		public int buildFrame_ ;
		
		public int workerFrame_;
		
		public int human_index;
		
		public int human_job;
				

		
		private const int EF_BOON_FALLTIME = 20;
		
		private const int EF_BOON_TIME = 8;

        /// <summary>
        /// eventIds_ and eventTexts_ are filled together by MakeEvent, one slot per tab-separated
        /// entry, so they always have the same length.
        /// </summary>
        private int[] eventIds_;

	    private string[] eventTexts_;

	    private int jingle_;


	    private int saveState_ = 0;

		public int arg1_;

		public int arg2_;

		public int wait_;

		private int inputFig_;

	    public int[] temp_paramArray;

		private const int NEWS_LINES = 6;

	    public const int EVENT_HAPPY  = 0;

	    public const int EVENT_UNHAPPY = 1;

	    public const int EVENT_SPECIAL = 2;

	    public const int EVENT_END  = 3;

	    private Vector ary1 = null;

	    private Vector ary2 = null;

	    private static int fontSize = 12;

	    private static int enExplainDispCnt = 0;

	    public static int enExplainState_          = 0;

	    public static int enExplainStateCnt_          = 0;

	    public const int ENEXPLAINSTATE_NONE          = 0;

	    public const int ENEXPLAINSTATE_UPDATE         = 1;

	    public static readonly int[] ENEXPLAIN_POS     = {20, 104, 200, 73};

	    /// <summary>
	    /// Builds a diagnostic string from type_, err_method and err_line. A TYPE_EVENT form with
	    /// no error data gives "SubForm:11,,0".
	    /// </summary>
	    public override string ToString()
	    {
	        return "SubForm:" + type_ + "," + err_method + "," + err_line;
	    }

	    /// <summary>
	    /// Resets the position and selection and then sets the text and buttons. Because select_
	    /// returns to 0 here, any default selection must be applied after this call.
	    /// </summary>
	    public void InitDialog(string text, string buttons)
	    {
	        x_ = 0;

	        y_ = 0;

	        select_ = 0;

	        text_ = text;

	        // An empty buttons string would give no usable button, so a single default label is
	        // used in its place.
	        if (StringEx.Length(buttons) == 0)
	        {
	            buttons = "了解";
	        }

	        selectButtons_ = StringUtil.Split(buttons, "\t");
	    }

        /// <summary>
        /// Builds a plain dialog: the default constructor, then TYPE_DIALOG, then InitDialog for
        /// the text and buttons.
        /// </summary>
        public static SubForm MakeDialog(string text, string buttons)
		{
			SubForm subForm = new SubForm();

			subForm.type_ = TYPE_DIALOG;
	        subForm.InitDialog(text, buttons);


			return subForm;
		}

		/// <summary>
		/// Passing "" makes InitDialog fall back to its single default button.
		/// </summary>
		public static SubForm MakeDialog(string text)
		{
			SubForm subForm = MakeDialog(text, "");
			
			return subForm;
		}

	    /// <summary>
	    /// The default selection is stored after MakeDialog has run InitDialog, which would
	    /// otherwise reset it to 0. For example, passing BUTTONSTR_HAI_IIE with 1 highlights the
	    /// second button.
	    /// </summary>
	    public static SubForm MakeDialog(string text, string buttons, int defaultSelect)
	    {
	        SubForm subForm = MakeDialog(text, buttons);

	        subForm.select_ = defaultSelect;

	        return subForm;
	    }

	    /// <summary>
	    /// Keeps the dialog's text and two buttons from MakeDialog and changes only the type code.
	    /// </summary>
	    public static SubForm MakeNoMymenu(string text)
	    {
	        SubForm subForm = MakeDialog(text, SubForm.BUTTONSTR_HAI_IIE);
	        subForm.type_ = TYPE_NO_MYMENU;
	        return subForm;
	    }

	    public static SubForm MakeWait(int wait)
	    {
	        SubForm subForm = new SubForm(TYPE_WAIT);
	        subForm.wait_= wait;
	        return subForm;
	    }

	    /// <summary>
	    /// Takes its text from AppData's systemMsgs_, so msg_id must be a valid index there. It
	    /// does not call InitDialog, so selectButtons_ is left unset and x_ and y_ keep their
	    /// defaults. A null arg leaves the message text as it is.
	    /// </summary>
	    public static SubForm MakeSystemDialog(int msg_id, string arg)
	    {
	        SubForm subForm = new SubForm(TYPE_DIALOG_SYSTEM);

	        subForm.text_ = AppData.GetInstance().systemMsgs_[msg_id];

			if (arg != null)
	        {
	            subForm.text_ = StringUtil.Replace(subForm.text_, arg);
	        }

	        return subForm;
	    }

	    /// <summary>
	    /// Reads a talk entry from AppData.talks_. The entry is split on tabs: field 0 is the
	    /// character index, field 1 is the next index, and every later field is a page. For
	    /// example, "3\t5\tHi\tBye" gives humanCharaIndex_ 3, nextIndex_ 5 and pages {"Hi","Bye"}.
	    /// The entry needs at least three fields, because the first page is loaded straight away.
	    /// </summary>
	    public static SubForm MakeTalkForm(int msgId, string arg)
	    {
	        AppData appData = AppData.GetInstance();

	        string text = AppData.talks_[msgId];

	        // Under En(), talk ids 216 and 367 first have an amount from YEN substituted into
	        // their text. After that, arg is applied in the same way as for every other id.
	        if (En())
	        {
                if (msgId == 216)
                {
                    text = StringUtil.Replace(text, YEN("円", 4000));
                }
                else if (msgId == 367)
                {
                    text = StringUtil.Replace(text, YEN("万円", 25));
                }
	        }

			if (arg != null)
	        {
	            text = StringUtil.Replace(text, arg);
	        }

	        string [] talkDatas = StringUtil.Split(text, "\t");

	        // JInteger.ParseInt is given the raw first field, so that field must be an integer or
	        // parsing fails.
	        int humanCharaIndex = JInteger.ParseInt(talkDatas[0]);

	        SubForm subForm = new SubForm();

			subForm.talkArg_ = arg;

	        subForm.type_ = TYPE_TALK;

	        subForm.x_ = 0;

	        subForm.y_ = 0;

	        subForm.select_ = 0;

	        subForm.humanCharaIndex_ = humanCharaIndex;

	        subForm.nextIndex_ = JInteger.ParseInt(talkDatas[1]);

	        // The page array is two shorter than the split result, because the first two fields
	        // are numbers and not text.
	        subForm.textAry_ = new string[talkDatas.Length - 2];

			JSystem.Arraycopy(talkDatas, 2, subForm.textAry_, 0, talkDatas.Length - 2);

	        subForm.textIdx_ = 0;

	        // The size, speed, colour and line spacing are the same in both MakeTalkForm
	        // overloads. Only page 0 is loaded here.
	        subForm.textLay_ = new TextLayout();
	        subForm.textLay_.SetSize(172, 60);
	        subForm.textLay_.SetSpeed(3000);
	        subForm.textLay_.SetColor(Graphics.GetColorOfRGB(0x25, 0x23, 0x36));
	        subForm.textLay_.SetLineSpace(4);
	        subForm.textLay_.SetText(subForm.textAry_[subForm.textIdx_]);

	        return subForm;
	    }


		/// <summary>
		/// Takes text directly instead of by id, so there are no leading numeric fields. Every
		/// tab-separated piece becomes a page, so "A\tB" gives two pages.
		/// </summary>
		public static SubForm MakeTalkForm(int characterIndex, string text, string arg)
		{
			if (arg != null)
			{
				text = StringUtil.Replace(text, arg);
			}

			SubForm subForm = new SubForm();

			subForm.talkArg_ = arg;

			subForm.type_ = TYPE_TALK;

			subForm.x_ = 0;

			subForm.y_ = 0;

			subForm.select_ = 0;

			subForm.humanCharaIndex_ = characterIndex;

			// A -1 marks that this talk has no following entry index, unlike the id-based
			// overload, which reads one from the data.
			subForm.nextIndex_ = -1;

			subForm.textAry_ = StringUtil.Split(text, "\t");

			subForm.textIdx_ = 0;

			subForm.textLay_ = new TextLayout();
			subForm.textLay_.SetSize(172, 60);
			subForm.textLay_.SetSpeed(3000);
			subForm.textLay_.SetColor(Graphics.GetColorOfRGB(0x25, 0x23, 0x36));
			subForm.textLay_.SetLineSpace(4);
			subForm.textLay_.SetText(subForm.textAry_[subForm.textIdx_]);

			return subForm;
		}

		/// <summary>
		/// Builds an event form. The text is filled in and then split on tabs into entries, and
		/// each entry is split on "&amp;" into a numeric id and a message. For example,
		/// "1&amp;Good\t3&amp;End" gives eventIds_ {1,3} and eventTexts_ {"Good","End"}. Every
		/// entry needs an "&amp;" followed by text, because both parts are read.
		/// </summary>
		public static SubForm MakeEvent(string var_event, string arg, int eventMsgId)
		{
	        // Under Jp(), arg is substituted for every event id, including 69 to 72.
	        if (Jp())
	        {
	            var_event = StringUtil.Replace(var_event, arg);
	        }
	        else
	        {
	            // Outside Japanese, these four event ids take a fixed currency amount instead of
	            // arg. The ids are the consecutive values 69 to 72.
	            if (eventMsgId == 69 || eventMsgId == 70 || eventMsgId == 71 || eventMsgId == 72)
	            {
	                // Subtracting 69 maps ids 69 to 72 onto SP_MONEY indexes 0 to 3.
	                // For example, 72 gives index 3, which is 35. SP_MONEY must keep
	                // exactly four entries in this order.
	                var_event = StringUtil.Replace(var_event, YEN("万円", SP_MONEY[eventMsgId - 69]));
	            }
	            else
	            {
	                // For every other event id, arg is substituted, in the same way as in the Jp()
	                // branch.
	                var_event = StringUtil.Replace(var_event, arg);
	            }
	        }

	        string[] talkDatas = StringUtil.Split(var_event, "\t");

	        SubForm subForm = new SubForm();

	        subForm.eventIds_ = new int[talkDatas.Length];

	        subForm.eventTexts_ = new string[talkDatas.Length];

	        for (int i = 0; i < talkDatas.Length; i++)
	        {
	            string[] texts = StringUtil.Split(talkDatas[i], "&", false, false, false);

	            subForm.eventIds_[i] = JInteger.ParseInt(texts[0]);

	            subForm.eventTexts_[i] = texts[1];
	        }

	        subForm.type_ = TYPE_EVENT;

	        subForm.x_ = 0;

	        subForm.y_ = 0;

	        subForm.select_ = 0;

	        return subForm;
	    }

	    public static readonly int[][] DLGSEL_TRECT = {new[] {-20, -20, 40, 40}, new[] {-20, -20, 40, 40}};

	    private static int[] SP_MONEY = {25, 50, 100, 35};

		/// <summary>
		/// Fills news text id with arg and strips every "&lt;po=m&gt;" marker. It then lays the
		/// text out at 159 by 106 and counts its pages. newsTitles_ and newsTexts_ are read with
		/// the same id, so the two must stay aligned.
		/// </summary>
		public static SubForm MakeNews(int id, string arg)
	    {
	        AppData appData = AppData.GetInstance();

	        string text = StringUtil.Replace(appData.newsTexts_[id], arg);
	        text = StringUtil.Replace(text, "<po=m>", "");

			SubForm subForm = new SubForm();

	        subForm.type_ = TYPE_NEWS;

	        subForm.x_ = 0;

	        subForm.y_ = 0;

	        subForm.select_ = 0;

	        subForm.name_ = appData.newsTitles_[id];

	        subForm.text_ = text;

	        subForm.textLay_ = new TextLayout(false, true);
	        subForm.textLay_.SetSize(159f, 106f);
	        subForm.textLay_.SetColor(Graphics.GetColorOfRGB(0x25, 0x23, 0x36));
	        subForm.textLay_.SetLineSpace(6);
	        subForm.textLay_.SetText(text);
	        subForm.textLay_.Flush();

	        subForm.page_ = 0;

	        // Height is read only after SetText and Flush. Adding 6 and dividing by 18 gives a
	        // line count: a height of 138 gives 144 / 18 = 8 lines.
	        subForm.pagesNum_ = (subForm.textLay_.GetHeight() + 6) / 18;

	        // Rounds the line count up to whole pages of six lines, the same count as NEWS_LINES.
	        // For example, 8 lines give (8 + 5) / 6 = 2 pages, and 6 lines give 11 / 6 = 1 page.
	        subForm.pagesNum_ = (subForm.pagesNum_ + 5) / 6;

	        return subForm;
	    }

	    private static  readonly int[] MENU_ICON =                      {0, 1, 5, 2, 3, 4};
		/// <summary>
		/// WIDTH_DATA's second row is the first row plus ADD_W, position by position: 136, 82, 88.
		/// ADD_W must stay above WIDTH_DATA, because static initialisers run in textual order and
		/// it would still be null at that point otherwise.
		/// </summary>
		private static readonly int[] ADD_W                              = { 20 ,6 ,0};
	    private static int[][] WIDTH_DATA                                = 
			{new [] { 116, 76, 88 } ,new [] { 116+ADD_W[0] , 76+ADD_W[1] , 88+ADD_W[2] } };
	    

	    private static int[] WIDTH = new int[3];


		/// <summary>
		/// Two rows of four messages each. Some messages carry a &lt;0&gt; placeholder.
		/// </summary>
		private static readonly string[][] CLERKGO_MESSAGE              = {new [] {"よくぞ選んでくれました。気合いを入れてがんばります!", "ここのｷｯﾁﾝは<0>にお任せください。", "料理といえば私、<0>でしょう。お任せください!", "とうとう私の出番ですね。一生懸命頑張ります!"},
			new [] {"いちばんの笑顔で接客します。がんばります!", "ここのﾎｰﾙは<0>にお任せください。", "お客さんの笑顔をみるのが好きなので、ﾎｰﾙ頑張ります!", "とうとう私の出番ですね。一生懸命頑張ります!"}};

		private static readonly string[][] CLERKALL_TOPNAME             = {new [] {"名前", "調理", "研究"}, new [] {"速度", "魅力", "月給"}, new [] {"今期勤務", "今期支払額"}, new [] {"ｽｷﾙ", "合計Lv", "配属"}};

		/// <summary>
		/// Five static slots shared by all forms. Each stays null until something assigns it.
		/// </summary>
		private static Vector[] clerk_r                                 = new Vector[5];


	    /// <summary>
	    /// These tables hold 8 eating labels and 5 friend labels. The last table has 8 groups of
	    /// three messages.
	    /// </summary>
	    private static readonly string[] GUESTINFO_EAT_MEM             = {"食は細い", "ﾀﾞｲｴｯﾄ中", "一般的", "よく食べる", "大食いです", "かなり", "ﾌｰﾄﾞﾌｧｲﾀｰ", "世界一"};
	    private static readonly string[] GUESTINFO_FRIEND_MEM          = {"少ない", "募集中", "普通", "多い", "みんな"};
	    private static readonly string[][] GUESTINFO_EVA_MEM           = {new [] {"健康に気を使ってます。", "健康に気を使ってます。", "健康が一番と気づきました。"}, new [] {"頭がよくなりたいです。", "最近頭を使ってないですね。", "まだまだ頭を使いたいです。"},
			new [] {"歯ごたえが大事です。", "食感にこだわってます。", "食感で満足します。"}, new []{"香りにひかれます。", "香りはやっぱり大事。", "香りがいいと落ち着きます。"}, new [] { "豪華なのがいい。", "ゴージャスなのがいい。", "見栄えがいいと興奮します。"},
			new [] {"山もり食べたい。", "とにかくﾎﾞﾘｭｰﾑですよ。", "大盛ｸﾞﾙﾒがいいですね。"}, new [] { "珍しければ食べてみたい。", "珍しいものが好きです。", "珍しいものが好きです。"}, new[] {"ｶﾘｽﾏって響きいいよね。", "なにごともｶﾘｽﾏ性です。", "ｶﾘｽﾏっておいしいですね。"}};

	    
	    public int    clerkData_index;	      // 店員ﾃﾞｰﾀ
		public int    job_index;			   // 職業
		public int    mplan_index;			   // プランデータ
		public int    furnitureSet_index;	   // 家具セットデータ
		public int    setMath_index;		   // セット名称
		public int    nowStore_index;	       // 店舗データ
		public int    menu_index;		       // ﾒﾆｭｰ
		public int    systemMsg_index;	       // システムメッセージ
		public int    guest_index;			   // ゲスト
		public int    recipe_index;			   // レシピ辞典
	   
		/// <summary>
		/// Every constructor sets this to 200.
		/// </summary>
		public int    udArrowCnt;

	    public long   touchInvalidTime_;


		private KeyboardForm keyboard_;

	    public const int CLEARPOINT_MODE_INIT      = 0;

	    public const int CLEARPOINT_MODE_NAME      = 1;

	    public const int CLEARPOINT_MODE_CPOINT    = 2;

	    public const int CLEARPOINT_MODE_SCORE     = 3;

	    public const int CLEARPOINT_MODE_HIGHSCORE = 4;

	    public const int CLEARPOINT_MODE_NEXT      = 5;

	    public const int CLEARPOINT_MODE_RESULT    = 6;

	    public const int CLEARPOINT_MODE_END       = 7;

	    /// <summary>
	    /// Holds one of the CLEARPOINT_MODE_ values. As an int field it starts at 0, which is
	    /// CLEARPOINT_MODE_INIT.
	    /// </summary>
	    public int clearPoint_mode;

	    public int clearPoint_cnt;

	    public int clearPoint_index;

	    public long clearPoint_score;

	    public long clearPoint_highScore;

        #region クリアポイント説明のアニメ所要時間 CLEARPOINT_ANIMETIME

        /// <summary>
        /// Holds eight entries. By its own comments, the first seven follow modes NAME (1) through
        /// END (7), each sitting one position below its mode value. For example,
        /// CLEARPOINT_MODE_SCORE (3) sits at index 2 with 45. The last entry, 9999, covers any
        /// other case.
        /// </summary>
        public static readonly int[] CLEARPOINT_ANIMETIME =
        {
            75, // 名前

            75, // cPoint

            45, // score

            45, // highScore

            65, // next

            45, // result

            65, // end

            9999 // other
        };

        #endregion

	}
}
