// Stand-in for the framework's array helper (bririlin.unity.util.JTool).
using System;

namespace bririlin.unity.util
{
	public static class JTool
	{
		/// <summary>A jagged array of type T with the given lengths, e.g. MakeArray&lt;int[][]&gt;(new int[]{3, 2}).</summary>
		public static T MakeArray<T>(int[] dims)
		{
			return (T)(object)Make(typeof(T), dims, 0);
		}

		static Array Make(Type t, int[] dims, int d)
		{
			Type e = t.GetElementType();
			Array a = Array.CreateInstance(e, dims[d]);
			if (d + 1 < dims.Length && e.IsArray)
			{
				for (int i = 0; i < a.Length; i++) a.SetValue(Make(e, dims, d + 1), i);
			}
			return a;
		}
	}
}
