// Stand-in for the framework's device language (bririlin.unity.util.Language). The code is "ja-JP"
// unless set, or taken from LANG when the player starts; the game compares it with "ja-JP", "en-US"
// and "zh-CN".
namespace bririlin.unity.util
{
	public static class Language
	{
		private static string code_ = "ja-JP";

		public static string GetLanguageCode() { return code_; }
		public static void SetLanguageCode(string code) { code_ = code; }

		/// <summary>The language the device hands in LANG: "en_US.UTF-8" is "en-US"; one naming no country (C, POSIX) keeps the code.</summary>
		public static void SetFromEnvironment()
		{
			string lang = (System.Environment.GetEnvironmentVariable("LANG") ?? "").Split('.')[0].Replace('_', '-');
			if (lang.Contains("-")) code_ = lang;
		}

		/// <summary>True for every language but Japanese (the game's texts are Japanese or English).</summary>
		public static bool English() { return code_ != "ja-JP"; }
	}
}
