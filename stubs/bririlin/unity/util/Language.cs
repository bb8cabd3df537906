// Stand-in for the framework's device language (bririlin.unity.util.Language). The code is "ja-JP"
// unless set; the game compares it with "ja-JP", "en-US" and "zh-CN".
namespace bririlin.unity.util
{
	public static class Language
	{
		private static string code_ = "ja-JP";

		public static string GetLanguageCode() { return code_; }
		public static void SetLanguageCode(string code) { code_ = code; }

		/// <summary>True for every language but Japanese (the game's texts are Japanese or English).</summary>
		public static bool English() { return code_ != "ja-JP"; }
	}
}
