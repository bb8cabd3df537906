// Stand-in for the Unity player: plays Unity's part and no more. It creates the game's MonoBehaviour,
// calls its Start, then runs the coroutines and one Update a frame, as the player's commands on
// standard input ask (one a line):
//   frames N    run N frames
using System;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		static MonoBehaviour game_;
		static MethodInfo update_;

		public static void Main(string[] args)
		{
			Start();
			string line;
			while ((line = System.Console.In.ReadLine()) != null)
			{
				Command(line);
			}
		}

		/// <summary>Creates the game's MonoBehaviour and calls its Start.</summary>
		public static MonoBehaviour Start()
		{
			MonoBehaviour.coroutines_.Clear();
			foreach (Type t in typeof(Player).Assembly.GetTypes())
			{
				if (t.IsSubclassOf(typeof(MonoBehaviour)) && !t.IsAbstract)
				{
					game_ = (MonoBehaviour)Activator.CreateInstance(t);
					update_ = t.GetMethod("Update", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					Invoke(t.GetMethod("Start", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
				}
			}
			return game_;
		}

		/// <summary>One frame: time, coroutines, the game's Update.</summary>
		public static void Frame()
		{
			Time.Step();
			MonoBehaviour.RunCoroutines();
			Invoke(update_);
		}

		public static void Command(string line)
		{
			string[] w = line.Trim().Split(' ', 2);
			switch (w[0])
			{
				case "frames":
					for (int n = int.Parse(w[1]); n > 0; n--) Frame();
					break;
				case "":
					break;
				default:
					System.Console.WriteLine("unknown command: " + line);
					break;
			}
		}

		static void Invoke(MethodInfo m)
		{
			try { m?.Invoke(game_, null); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}
	}
}
