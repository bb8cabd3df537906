// Stand-in for Unity's on-screen keyboard: the text comes from the player's `type TEXT` command. A
// keyboard opened after `type` is done at once with that text; one opened before it waits for it.
namespace UnityEngine
{
	public class TouchScreenKeyboard
	{
		private static string typed_;
		private static TouchScreenKeyboard open_;

		public string text;
		public bool done;

		/// <summary>Opens the keyboard on text.</summary>
		public static TouchScreenKeyboard Open(string text)
		{
			TouchScreenKeyboard k = new TouchScreenKeyboard { text = text };
			if (typed_ != null)
			{
				k.text = typed_;
				k.done = true;
				typed_ = null;
			}
			else
			{
				open_ = k;
			}
			return k;
		}

		/// <summary>The player typed text: the open keyboard returns it, or the next one opened.</summary>
		internal static void Type(string text)
		{
			if (open_ != null)
			{
				open_.text = text;
				open_.done = true;
				open_ = null;
			}
			else
			{
				typed_ = text;
			}
		}
	}
}
