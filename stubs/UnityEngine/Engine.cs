// Stand-in for the Unity engine (the host): only the members the game calls. Time advances a fixed
// step a frame, Debug prints to standard error, Application points at the repository's folders and
// WWW reads local files. The player loop that plays Unity's part is in Player.cs.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public const float STEP = 1f / 30f;
		public static float deltaTime = STEP;
		public static float timeScale = 1f;
		public static float realtimeSinceStartup;
		public static int frameCount;

		internal static void Step()
		{
			frameCount++;
			realtimeSinceStartup += deltaTime;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { System.Console.Error.WriteLine("warning: " + message); }
		public static void LogError(object message) { System.Console.Error.WriteLine("error: " + message); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public static readonly Vector3 one = new Vector3(1, 1, 1);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion { w = 1 };
	}

	public class Transform
	{
		public Vector3 localScale = Vector3.one;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public enum RuntimePlatform { WindowsPlayer, LinuxPlayer, OSXPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string streamingAssetsPath = FindFolder("StreamingAssets");
		/// <summary>The save folder: save/ under the working directory.</summary>
		public static string persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "save");

		// The repository's folder of that name, looked up from the working directory and the program's.
		static string FindFolder(string name)
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), System.AppContext.BaseDirectory })
			{
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					string p = Path.Combine(d.FullName, name);
					if (Directory.Exists(p)) return p;
				}
			}
			return Path.Combine(Directory.GetCurrentDirectory(), name);
		}
	}

	/// <summary>Reads a local file (a path or a file:// address) at once; error holds what failed. It holds nothing to free.</summary>
	public class WWW : System.IDisposable
	{
		public string text = string.Empty;
		public string error;

		public WWW(string url)
		{
			string path = url.StartsWith("file://") ? url.Substring(7) : url;
			while (path.StartsWith("//")) path = path.Substring(1);
			try { text = File.ReadAllText(path); }
			catch (System.Exception e) { error = e.Message; }
		}

		public void Dispose() { }
	}

	public class MonoBehaviour
	{
		public Transform transform = new Transform();
		internal static List<IEnumerator> coroutines_ = new List<IEnumerator>();

		/// <summary>Runs the routine up to its first yield now and the rest one step a frame.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) coroutines_.Add(routine);
		}

		internal static void RunCoroutines()
		{
			foreach (IEnumerator r in coroutines_.ToArray())
			{
				if (!r.MoveNext()) coroutines_.Remove(r);
			}
		}
	}
}
