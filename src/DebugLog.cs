/// <summary>
/// Formatted logging through UnityEngine.Debug; the format is applied only when arguments are given.
/// </summary>
public static class DebugLog
{
	public static void Debug(string format, params object[] args)
	{
		UnityEngine.Debug.Log(args.Length == 0 ? format : string.Format(format, args));
	}

	public static void Error(string message)
	{
		UnityEngine.Debug.LogError(message);
	}
}
