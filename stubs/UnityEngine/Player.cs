// Stand-in for the Unity player: plays Unity's part and no more. It hands the game the device
// language (LANG), creates the game's MonoBehaviour (the save folder first, as the engine has it),
// calls its Start, then runs the coroutines and one Update a frame, as the player's commands on
// standard input ask (one a line):
//   frames N    run N frames
//   key NAME    hold a key for the next frame (UP DOWN LEFT RIGHT SELECT SOFT1 SOFT2, 0-9)
//   touch N     touch the N-th touch area of the last frame (numbered from 1 by `screen`)
//   type TEXT   the text the on-screen keyboard returns next
//   screen      print the last frame: its texts top to bottom, then its numbered touch areas
// A frame: the keys pressed since the last one are latched, the screen's record and touch areas are
// cleared, then coroutines and the game's Update run (the game draws its forms through FormManager).
using System;
using System.Collections.Generic;
using System.Reflection;
using bririlin.unity.surface;
using bririlin.unity.ui;

namespace UnityEngine
{
	public static class Player
	{
		static MonoBehaviour game_;
		static MethodInfo update_;

		public static void Main(string[] args)
		{
			bririlin.unity.util.Language.SetFromEnvironment();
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
			System.IO.Directory.CreateDirectory(Application.persistentDataPath);	// the engine always has it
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
			Canvas.GetInstance().Latch();
			FormManager.GetInstance().GetGraphics().Reset();
			GameView.ClearTouches();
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
				case "key":
					int code = KeyCode(w.Length > 1 ? w[1].Trim() : "");
					if (code < 0) System.Console.WriteLine("unknown key: " + line);
					else Canvas.GetInstance().Press(1 << code);
					break;
				case "touch":
					List<TouchComponent> touches = GameView.GetTouches();
					int k = int.Parse(w[1]);
					if (k < 1 || k > touches.Count) System.Console.WriteLine("no touch area " + k);
					else GameView.Touch(touches[k - 1]);
					break;
				case "type":
					TouchScreenKeyboard.Type(w.Length > 1 ? w[1] : "");
					break;
				case "screen":
					Screen();
					break;
				case "":
					break;
				default:
					System.Console.WriteLine("unknown command: " + line);
					break;
			}
		}

		static readonly string[] KEY_NAMES = { "LEFT", "UP", "RIGHT", "DOWN", "SELECT", "SOFT1", "SOFT2" };

		// The DoJa code of a key name: 0-9 for the number keys, 16-22 for the others; -1 if unknown.
		static int KeyCode(string name)
		{
			if (name.Length == 1 && char.IsDigit(name[0])) return name[0] - '0';
			int i = Array.IndexOf(KEY_NAMES, name.ToUpperInvariant());
			return i < 0 ? -1 : Canvas.CODE_LEFT + i;
		}

		/// <summary>Prints the last frame's texts top to bottom, then its touch areas, numbered.</summary>
		public static void Screen()
		{
			System.Console.WriteLine("-- screen");
			foreach (DrawnText t in FormManager.GetInstance().GetGraphics().GetTexts())
			{
				System.Console.WriteLine("  " + t.x + "," + t.y + "\t" + t.text);
			}
			System.Console.WriteLine("-- touch");
			List<TouchComponent> touches = GameView.GetTouches();
			for (int i = 0; i < touches.Count; i++)
			{
				TouchComponent c = touches[i];
				string s = "  " + (i + 1) + ": id " + c.id + " " + (c.w == 0 && c.h == 0 ? "screen" : c.paintX + "," + c.paintY + " " + c.w + "x" + c.h) + " " + Value(c.value);
				if (c.option != null)
				{
					foreach (int e in c.option.extend_) s += " + " + Value(e);
					if (c.option.drag_ != null) s += " drag " + c.option.drag_[5] + ".." + c.option.drag_[4];
				}
				System.Console.WriteLine(s);
			}
		}

		// A touch value: the key it presses, or field|payload in hex.
		static string Value(int v)
		{
			if (v >= 0 && v < 0x20000)
			{
				int code = v & 0xFFFF;
				return "key " + (code >= Canvas.CODE_LEFT && code <= Canvas.CODE_SOFT2 ? KEY_NAMES[code - Canvas.CODE_LEFT] : code.ToString());
			}
			return "0x" + v.ToString("X");
		}

		static void Invoke(MethodInfo m)
		{
			try { m?.Invoke(game_, null); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}
	}
}
