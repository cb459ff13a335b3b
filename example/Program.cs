using System;
using System.Threading;
using UnityEngine;

/// <summary>
/// Plays the host's part of a run: makes the awake scene's start object, runs frames until the start-up
/// has answered, then prints what came back.
/// </summary>
class Program
{
	static int Main()
	{
		AwakeSceneStart start = new GameObject("AwakeScene").AddComponent<AwakeSceneStart>();
		for (int frame = 0; frame < 600 && start.Result == AwakeSceneStart.RESULT.NONE; frame++)
		{
			EngineHost.RunFrame();
			Thread.Sleep(10);
		}

		AppInitialize app = SingletoneMonobehaviour<AppInitialize>.Instance;
		Console.WriteLine("result        : " + start.Result);
		if (start.Result == AwakeSceneStart.RESULT.NONE)
			return 1;
		Console.WriteLine("gameServerUrl : " + app.gameServerUrl);
		Console.WriteLine("bundleUrl     : " + app.bundleUrl);
		Console.WriteLine("gameClientUrl : " + app.gameClientUrl);
		Console.WriteLine("continue_url  : " + app.continue_url);
		Console.WriteLine("regist_url    : " + app.regist_url);
		Console.WriteLine("versions      : current " + app.currentVer + ", min " + app.minVer + ", installed " + BumperSettings.GetInstance().VersionCode);
		Console.WriteLine("flags         : present " + app.isPresent + ", event " + app.isGameEvent + ", friend " + app.isFriend + ", bundle " + app.isBundleOn + ", equipment " + app.isEquipment);
		return 0;
	}
}
