/*
 * A static logging facade that forwards messages and debug-command registration to Console, but
 * only while EnableLog is true. With EnableLog false, every call returns without effect, including
 * registering and unregistering commands.
 */
using UnityEngine;
using System;

public class TTDebuger {
	public static bool EnableLog = true;

	public static void Log( object message )
	{
		// The overloads without customType pass null, so they end in the two-argument forms that
		// check EnableLog.
		Log( message, null );
	}

	public static void Log( object message, string customType )
	{
		if(!EnableLog)return;
		Console.Log( message, customType );
	}

	public static void Log( object message, string customType, Color col )
	{
		if(!EnableLog)return;
		Console.Log( message, customType, col );
	}
	
	public static void LogError( object message )
	{
		LogError( message, null );
	}
	
	public static void LogError( object message, string customType )
	{
		if(!EnableLog)return;
		Console.LogError( message, customType );
	}
	
	public static void LogWarning( object message )
	{
		LogWarning( message, null );
	}
	
	public static void LogWarning( object message, string customType )
	{
		if(!EnableLog)return;
		Console.LogWarning( message, customType );
	}
	
	/// <summary>
	/// Registration is skipped while logging is off, so a command registered then does not exist
	/// after EnableLog is turned back on.
	/// </summary>
	public static void RegisterCommand( string commandString, Func<string[], object> commandCallback, string CMD_Discribes)
	{
		if(!EnableLog)return;
		Console.RegisterCommand( commandString, commandCallback, CMD_Discribes);
	}
	
	public static void UnRegisterCommand( string commandString )
	{
		if(!EnableLog)return;
		Console.UnRegisterCommand( commandString );
	}
	
}
