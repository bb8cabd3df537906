/// <summary>
/// The game's own build flags.
/// </summary>
public class GameDefines
{
	public static bool ISForShenHe = false;			// 审核版（banwordstishen.txt）
	public static bool isReward = false;			// 视频广告奖励
	public static bool ADMOB_ENABLE = false;
	public static string URL_SITE = "http://localhost/";
	public static bool isShowVideo = true;
	public static bool isShowJump = true;
	public static bool B_NeedCallSDKQuit = false;
}
