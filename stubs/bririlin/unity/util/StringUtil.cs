// Stand-in for the framework's string helpers (bririlin.unity.util.StringUtil).
using System.Collections.Generic;

namespace bririlin.unity.util
{
	public static class StringUtil
	{
		/// <summary>Splits s at each sep, keeping empty parts in place.</summary>
		public static string[] Split(string s, string sep)
		{
			return Split(s, sep, false, false, false);
		}

		/// <summary>Splits s at each sep; trim trims each part, skipEmpty drops empty parts,
		/// ignoreCase matches sep in any case. All false is the plain Split.</summary>
		public static string[] Split(string s, string sep, bool trim, bool skipEmpty, bool ignoreCase)
		{
			System.StringComparison cmp = ignoreCase ? System.StringComparison.OrdinalIgnoreCase : System.StringComparison.Ordinal;
			List<string> parts = new List<string>();
			int start = 0;
			while (true)
			{
				int i = s.IndexOf(sep, start, cmp);
				string p = i < 0 ? s.Substring(start) : s.Substring(start, i - start);
				if (trim) p = p.Trim();
				if (!skipEmpty || p.Length > 0) parts.Add(p);
				if (i < 0) break;
				start = i + sep.Length;
			}
			return parts.ToArray();
		}

		/// <summary>Fills &lt;0&gt;, &lt;1&gt; ... in text with the tab-separated parts of args;
		/// a null args changes nothing.</summary>
		public static string Replace(string text, string args)
		{
			if (args == null) return text;
			string[] a = Split(args, "\t");
			for (int i = 0; i < a.Length; i++)
			{
				text = text.Replace("<" + i + ">", a[i]);
			}
			return text;
		}

		/// <summary>Replaces every find in text with with.</summary>
		public static string Replace(string text, string find, string with)
		{
			return text.Replace(find, with);
		}
	}
}
