/*
 * Logging entry points. The one-argument overloads call the two-argument ones with isAlwaysShow
 * set to false, and the two-argument bodies are empty, so no call produces output.
 */
using UnityEngine;

public class JJDebug
{
	public static void Log(object message)
	{
		JJDebug.Log(message, false);
	}

	public static void Log(object message, bool isAlwaysShow)
	{
	}

	// ---

	public static void LogWarning(object message)
	{
		JJDebug.LogWarning(message, false);
	}

	public static void LogWarning(object message, bool isAlwaysShow)
	{
	}
	
	// ---
	
	public static void LogError(object message)
	{
		JJDebug.LogError(message, false);
	}
	
	public static void LogError(object message, bool isAlwaysShow)
	{
	}
}
