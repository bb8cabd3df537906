// Stand-in for Unity's PlayerPrefs: string keys kept in prefs.txt of the save folder.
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
						int tab = line.IndexOf('\t');
						if (tab > 0) keys_[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				}
			}
			return keys_;
		}

		public static bool HasKey(string key) { return Keys().ContainsKey(key); }

		public static string GetString(string key)
		{
			string value;
			return Keys().TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			Keys()[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> k in keys_) lines.Add(k.Key + "\t" + k.Value);
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath(), lines);
		}
	}
}
