using System;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the host's part of a run: makes the awake scene's objects (the start and its hidden error popup),
/// runs frames until the start-up has answered or the popup has opened, then prints what came back.
/// </summary>
class Program
{
	// Sets a serialized field, as the editor does when it loads the scene.
	static void Serialize(object o, string field, object value)
	{
		o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
	}

	static int Main()
	{
		Dlg_Awake_Popup popup = new GameObject("Dlg_Awake_Popup").AddComponent<Dlg_Awake_Popup>();
		Text title = new GameObject("Title").AddComponent<Text>(), message = new GameObject("Message").AddComponent<Text>();
		title.transform.parent = popup.transform;
		message.transform.parent = popup.transform;
		Serialize(popup, "_title", title);
		Serialize(popup, "_message", message);
		popup.gameObject.SetActive(false);

		AwakeSceneStart start = new GameObject("AwakeScene").AddComponent<AwakeSceneStart>();
		Serialize(start, "_awakePopup", popup);
		for (int frame = 0; frame < 600 && start.Result == AwakeSceneStart.RESULT.NONE && !popup.gameObject.activeSelf; frame++)
		{
			EngineHost.RunFrame();
			Thread.Sleep(10);
		}

		if (popup.gameObject.activeSelf)
		{
			Console.WriteLine("popup title   : " + title.text);
			Console.WriteLine("popup message : " + message.text);
			return 1;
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
