// Stand-in for Unity's PlayerPrefs: string keys kept in save/prefs.txt (one "key<TAB>value" a line),
// written at each change.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> keys_;

		static string FilePath() { return Path.Combine(Application.persistentDataPath, "prefs.txt"); }

		static Dictionary<string, string> Keys()
		{
			if (keys_ == null)
			{
				keys_ = new Dictionary<string, string>();
				if (File.Exists(FilePath()))
				{
					foreach (string line in File.ReadAllLines(FilePath()))
					{
						int t = line.IndexOf('\t');
						if (t > 0) keys_[line.Substring(0, t)] = line.Substring(t + 1);
					}
				}
			}
			return keys_;
		}

		public static bool HasKey(string key) { return Keys().ContainsKey(key); }

		public static string GetString(string key)
		{
			string v;
			return Keys().TryGetValue(key, out v) ? v : "";
		}

		public static void SetString(string key, string value)
		{
			Keys()[key] = value;
			Directory.CreateDirectory(Application.persistentDataPath);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in keys_) lines.Add(kv.Key + "\t" + kv.Value);
			// The whole file is written at each SetString in this stub, unlike Unity, which writes
			// to disk on PlayerPrefs.Save or at quit.
			File.WriteAllLines(FilePath(), lines);
		}
	}
}
