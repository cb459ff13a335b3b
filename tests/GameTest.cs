using System;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: each test starts on an empty engine, with its PlayerPrefs in a temporary file and
/// the start-up state cleared.
/// </summary>
public abstract class GameTest : IDisposable
{
	static GameTest()
	{
		EngineHost.PlayerPrefsPath = Path.GetTempFileName();
	}

	protected GameTest()
	{
		EngineHost.Reset();
		File.Delete(EngineHost.PlayerPrefsPath);
		typeof(AppInitialize).GetProperty("isLoadSuccess").SetValue(null, false);
		foreach (FieldInfo f in typeof(Prime31.GoogleIABManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
			f.SetValue(null, null);
		UserDataManager.GameConfigData = new GameConfigData();
	}

	public virtual void Dispose()
	{
		EngineHost.Reset();
	}

	protected static T Make<T>(string name = null) where T : Component
	{
		return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
	}

	protected static void Frames(int count, float deltaTime = 1f / 60f)
	{
		for (int i = 0; i < count; i++)
			EngineHost.RunFrame(deltaTime);
	}

	/// <summary>
	/// Sets a private serialized field, as the editor does.
	/// </summary>
	protected static void Set(object o, string field, object value)
	{
		o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
	}

	/// <summary>
	/// Runs frames until the condition holds, for replies that arrive from another thread.
	/// </summary>
	protected static void RunUntil(Func<bool> condition, int maxFrames = 500)
	{
		for (int i = 0; i < maxFrames && !condition(); i++)
		{
			EngineHost.RunFrame();
			Thread.Sleep(5);
		}
		Assert.True(condition(), "timed out");
	}
}
