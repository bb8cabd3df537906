/*
 * Gathers small helpers: a Transform reset, StringBuilder extensions, a per-thread reusable
 * StringBuilder, and MDebug wrappers over Unity's Debug calls that can wrap text in a rich-text
 * color tag. StringBuilderCache works in pairs: Acquire a builder, then return it with Release or
 * GetStringAndRelease so a later Acquire on that thread can reuse it.
 */
using System.Text;
using UnityEngine;
public static class MyExtensionMethods
{
    public static Vector3 vec3 = Vector3.zero;//方便调用
    public static void Identity(this Transform trans)
    {
        trans.localScale = Vector3.one;
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// 清理StringBuilder
    /// </summary>
    /// <param name="sb"></param>
    public static void Clear(this StringBuilder sb)
    {
        sb.Length = 0;
    }

    public static void AppendLineEx(this StringBuilder sb, string str = "")
    {
        // Always ends with \r\n whatever the platform; with the default argument only the line
        // break is appended.
        sb.Append(str + "\r\n");
    }
}
#region StringBuilderCache
public static class StringBuilderCache
{
    private const int MAX_BUILDER_SIZE = 512;
    [System.ThreadStatic]
    private static StringBuilder _cache = new StringBuilder();

    public static StringBuilder Acquire(int capacity = 256)
    {
        StringBuilder cache = _cache;
        // A cached builder that is too small stays cached; e.g. Acquire(1024) against a
        // 256-capacity cache returns a new builder, and Release later drops it because 1024
        // exceeds 512.
        if (cache == null || cache.Capacity < capacity)
        {
            return new StringBuilder(capacity);
        }

        // Emptying the slot makes a second Acquire before Release get its own builder instead of
        // sharing this one.
        _cache = null;
        cache.Clear();
        return cache;
    }

    public static string GetStringAndRelease(StringBuilder sb)
    {
        string result = sb.ToString();
        Release(sb);
        return result;
    }

    public static void Release(StringBuilder sb)
    {
        if (sb.Capacity > MAX_BUILDER_SIZE)
        {
            return;
        }
        _cache = sb;
    }
}
#endregion

public class MDebug
{
    /// <summary>
    /// {0} is the text and {1} the color, so Log("hi", "red") prints
    /// &lt;color=red&gt;hi&lt;/color&gt;.
    /// </summary>
    public static string strFormat = "<color={1}>{0}</color>";
    public static void Log(string content)
    {
        UnityEngine.Debug.Log(content);
        
    }
    public static void Log(string content, string color)
    {
        UnityEngine.Debug.Log(string.Format(strFormat, content, color));
    }
    public static void LogWarning(string content)
    {
        UnityEngine.Debug.LogWarning(content);
    }
    public static void LogWarning(string content, string color)
    {
        UnityEngine.Debug.LogWarning(string.Format(strFormat, content, color));
    }
    public static void LogError(string content)
    {
        UnityEngine.Debug.LogError(content);
    }
    public static void LogError(string content, string color)
    {
        UnityEngine.Debug.LogError(string.Format(strFormat, content, color));
    }
}
