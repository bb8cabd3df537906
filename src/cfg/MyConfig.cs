/*
 * Holds global static switches and settings read across the app, covering debug, display, ads,
 * sound and application identity.
 */
using bririlin.common.cfg;

namespace cfg
{
	public class MyConfig : Config
	{
		// -------------------------
		// -------------------------

		public static int APPLI_TYPE = 2;
		public static bool DEBUG = false;					// テスト用
		public static bool PTW = false;

		/// <summary>
		/// The derived flags copy DEBUG and PTW once, when the class initializes, in declaration
		/// order. Changing DEBUG at runtime does not update COUNT_ENABLE, PRINT, USE_UNUSE_CHECK,
		/// DEBUG_CMD, SHOW_DEBUG or SHOW_FPS.
		/// </summary>
		public static bool COUNT_ENABLE = DEBUG;			// カウントフラグ
		public static bool PRINT = DEBUG;					// 印刷ON

		/// <summary>
		/// With DEBUG and PTW both false as set here, this flag, SHOW_DEBUG and SHOW_FPS all start
		/// false.
		/// </summary>
		public static bool USE_UNUSE_CHECK = DEBUG && !PTW;
		
		public static int LANGUAGE = -1;
		public static bool LOWDEPTH_TEST = false;
		public static bool FULLSCREEN = false;				//	端末画面フル対応モード
		public static int AD_SIZE = 0;						//	AD_SIZE

		public static bool LOCALIZE_FONT_SCALE = false;


		// ローカルデバッグ設定
		public static bool ICLOUD = true;
		public static string BASE64_PUBLIC_KEY = "YOUR_BASE64_PUBLIC_KEY";
		
		public static bool TRACE_URL = true;
		public static bool DEBUG_UID = true;
		public static string UID = "DEBUG_UID_PLACEHOLDER";
		// シリアルチェックスキップ
		public static bool REGIST_ENABLE = false;
		public static bool TRIAL_VERSION = false;
		// ローカルデバッグ設定

		public static bool ADMOB_ENABLE = false;
		public static bool DEBUG_CMD = DEBUG;
		public static bool SHOW_DEBUG = DEBUG && !PTW;
		public static bool SHOW_FPS = DEBUG && !PTW;
		public static bool SHOW_MEM = false;
		
		public static bool MUTE_SE = false;					// SEの鳴りをMuteにする.
		public static bool UNITY_EDITOR = false;
		
		
		// ローカルデバッグ設定
		public static int PID = 43;
		public static string APPLI_NAME = "restaurant_android_ja";
		public static string OUTPUT_CSV_NAME = "Cafe Nippon";

	}
}
