// Stand-in for Unity's Debug as the SubForm files name it: SubForm.ConfigAndTouch.cs has no using lines, so the
// name is reached in namespace form; it prints as UnityEngine.Debug does.
namespace form
{
	public static class Debug
	{
		public static void LogWarning(object message) { UnityEngine.Debug.LogWarning(message); }
		public static void LogError(object message) { UnityEngine.Debug.LogError(message); }
	}
}
