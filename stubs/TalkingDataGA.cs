// Stand-in for the ad and analytics SDK (TalkingDataGA): no video is ever shown, so nothing is
// rewarded; the web jump and the SDK's quit are only logged.
public static class TalkingDataGA
{
	public static void ShowRewardVideo(string id) { UnityEngine.Debug.Log("sdk: reward video asked, none shown"); }
	public static void JumpToWeb() { UnityEngine.Debug.Log("sdk: jump to web"); }
	public static void DoSDKCallQuit() { UnityEngine.Debug.Log("sdk: quit"); }
}
