// Stand-in for the framework's log (bririlin.unity.util.Log): prints to standard error.
namespace bririlin.unity.util
{
	public static class Log
	{
		public static void Info(object msg) { System.Console.Error.WriteLine(msg); }

		public static void Info(string msg, object detail)
		{
			System.Console.Error.WriteLine(detail == null ? msg : msg + " " + detail);
		}
	}
}
