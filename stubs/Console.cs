// Stand-in for the in-game debug console that TTDebuger writes to: it keeps the logged lines and the
// registered commands, and echoes each line to standard error.
using System;
using System.Collections.Generic;

public static class Console
{
	public static readonly List<string> Entries = new List<string>();
	public static readonly Dictionary<string, Func<string[], object>> Commands = new Dictionary<string, Func<string[], object>>();

	public static void Log(object message, string type) { Add("log", message, type); }
	public static void Log(object message, string type, UnityEngine.Color col) { Add("log", message, type); }
	public static void LogError(object message, string type) { Add("error", message, type); }
	public static void LogWarning(object message, string type) { Add("warning", message, type); }

	public static void RegisterCommand(string command, Func<string[], object> callback, string describe)
	{
		Commands[command] = callback;
	}

	public static void UnRegisterCommand(string command)
	{
		Commands.Remove(command);
	}

	static void Add(string level, object message, string type)
	{
		string line = level + (type == null ? "" : " [" + type + "]") + ": " + message;
		Entries.Add(line);
		System.Console.Error.WriteLine(line);
	}
}
