/*
 * Runs the start-up and network code against a local stub server whose address each test puts in
 * the environment variable TestServer reads. The info reply fills AppInitialize, and the version
 * check picks one of three callbacks. Saved settings go to the server named in the info, and
 * failed requests either log or open popups. Replies come from another thread, so RunUntil pumps
 * frames until a result appears. Dispose stops the stub and clears the variable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using GameServerStub;
using SRNetwork;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using K = Dlg_Awake_Popup.AWAKE_EXCEPTION_KIND;

// Jobs 1 (start-up info, version check, TestServer), 2 (start-up error popup) and 3 (settings sent to the server).
public class GameServerTests : GameTest
{
	/// <summary>
	/// The stub of the current test. It stays null when a test never starts one, hence the
	/// null-conditional stop in Dispose.
	/// </summary>
	Server mServer;

	/// <summary>
	/// Starts a stub whose info reply carries the given current and minimum versions, and points
	/// the game at it.
	/// </summary>
	void Start(string cur = "1", string min = "1")
	{
		mServer = Server.Start(null, new Dictionary<string, string> { { "CurrentVer", cur }, { "MinVer", min }, { "BundleON", "true" }, { "Friend", "false" } });
		Environment.SetEnvironmentVariable(TestServer.SERVER_URL_SETTING, mServer.Prefix);
	}

	public override void Dispose()
	{
		base.Dispose();
		mServer?.Stop();
		Environment.SetEnvironmentVariable(TestServer.SERVER_URL_SETTING, null);
	}

	[Fact]
	public void StartReceivesInfo()
	{
		Start("12", "2");
		var start = Make<AwakeSceneStart>();
		RunUntil(() => start.Result != AwakeSceneStart.RESULT.NONE);
		var a = AppInitialize.Instance;
		Assert.Equal(AwakeSceneStart.RESULT.RECEIVED, start.Result);
		// The info fields are compared as one array. The game server URL must equal the stub's
		// prefix, and the versions 12 and 2 arrive as numbers.
		Assert.Equal(new object[] { mServer.Prefix, "https://bundle.example/", "https://client.example/", "https://client.example/continue", "https://client.example/regist", 12, 2, true, true, false, true, true },
			new object[] { a.gameServerUrl, a.bundleUrl, a.gameClientUrl, a.continue_url, a.regist_url, a.currentVer, a.minVer, a.isPresent, a.isGameEvent, a.isFriend, a.isBundleOn, a.isEquipment });
		// Only one request reaches the stub, and its bundle_info form field is checked.
		Assert.Equal("1.2_Production_KR_android", mServer.Requests.Single().Form["bundle_info"]);
	}

	/// <summary>
	/// Equal versions of 12 run the first callback (R), current 13 over minimum 12 runs the second
	/// (U), and 13 over 13 runs the third (F).
	/// </summary>
	[Theory]
	[InlineData("12", "12", "R")]
	[InlineData("13", "12", "U")]
	[InlineData("13", "13", "F")]
	public void VersionCheck(string cur, string min, string expected)
	{
		Start(cur, min);
		string got = "";
		int id = Thread.CurrentThread.ManagedThreadId;
		// Each callback appends its letter only when run on the test thread, and "?" otherwise.
		// The check therefore also proves the callbacks are dispatched back to the main thread.
		Func<string, Action> on = s => () => got += id == Thread.CurrentThread.ManagedThreadId ? s : "?";
		AppInitialize.Instance.initializeAwakeScene(on("R"), on("U"), on("F"));
		AppInitialize.Instance.loadInformation();
		// No callback runs synchronously inside loadInformation.
		Assert.Equal("", got);
		RunUntil(() => got != "");
		// Three extra frames let any second callback arrive, so exactly one letter must be
		// present.
		Frames(3);
		Assert.Equal(expected, got);
	}

	[Fact]
	public void AfterStartSettingsGoToServerOfInfo()
	{
		Start();
		AppInitialize.Instance.loadInformation();
		RunUntil(() => AppInitialize.isLoadSuccess);
		// After the info arrives, the URL variable is moved away from the stub. The push flag can
		// then reach the stub only through the server URL that came with the info.
		Environment.SetEnvironmentVariable(TestServer.SERVER_URL_SETTING, "http://127.0.0.1:1/");
		UserDataManager.GameConfigData.IsOnPush = false;
		UserDataManager.GameConfigData.Save();
		// Each Save sends the push setting, which the stub records as "0" or "1".
		RunUntil(() => mServer.PushFlag == "0");
		UserDataManager.GameConfigData.IsOnPush = true;
		UserDataManager.GameConfigData.Save();
		RunUntil(() => mServer.PushFlag == "1");
	}

	[Fact]
	public void FailedRequestLoggedAndPopupWhenAsked()
	{
		Environment.SetEnvironmentVariable(TestServer.SERVER_URL_SETTING, "http://127.0.0.1:1/");
		Make<ResourceManager>();
		int popups = 0;
		EngineHost.RegisterPrefab("Prefab/UI/prefab_ui_dlg_confirm.prefab", () => { popups++; return new GameObject(); });
		TextWriter o = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try
		{
			bool called = false;
			// With open_popup false, a failed request only writes "<name> failed" to the console.
			// The default request also opens the confirm dialog, counted by its prefab loads.
			// Neither runs the reply callback.
			TestServer.Instance.Send(new QPacket("quiet", PACKET_TYPE.POST) { open_popup = false }, r => called = true, false);
			RunUntil(() => log.ToString().Contains("quiet failed"));
			Assert.Equal(0, popups);
			TestServer.Instance.Send(new QPacket("loud", PACKET_TYPE.POST), r => called = true, false);
			RunUntil(() => popups == 1);
			Assert.False(called);
		}
		finally
		{
			// Console output is restored even when a wait times out.
			Console.SetOut(o);
		}
	}

	[Fact]
	public void FailedStartOpensPopupRetryAndQuit()
	{
		// A free loopback address with no server behind it yet.
		mServer = Server.Start();
		string url = mServer.Prefix;
		// Stopping the stub right after taking its prefix leaves a URL with nothing behind it, and
		// the same URL is reused for the retry.
		mServer.Stop();
		Environment.SetEnvironmentVariable(TestServer.SERVER_URL_SETTING, url);
		var d = Make<Dlg_Awake_Popup>();
		Text t = Make<Text>(), m = Make<Text>();
		Set(d, "_title", t);
		Set(d, "_message", m);
		d.gameObject.SetActive(false);
		var start = Make<AwakeSceneStart>();
		// _awakePopup and the dialog's _title and _message are private serialized fields, set by
		// reflection as in the editor.
		Set(start, "_awakePopup", d);
		UserDataManager.GameConfigData.Language = SystemLanguage.Japanese;
		RunUntil(() => d.gameObject.activeSelf);
		// The failed start shows the Japanese network-error title and message and leaves the
		// result at NONE.
		Assert.Equal(new[] { "通信エラー", "サーバーに接続できませんでした。もう一度お試しください。" }, new[] { t.text, m.text });
		Assert.Equal(AwakeSceneStart.RESULT.NONE, start.Result);

		var loc = Singletone<TemporaryLocalizeStrings>.Instance;
		foreach (var lang in new[] { SystemLanguage.English, SystemLanguage.Japanese })
		{
			UserDataManager.GameConfigData.Language = lang;
			// Every exception kind below MAX is opened in both languages. Title and message must
			// equal the localized strings for their keys and never show a raw AWAKE_ key.
			for (K k = 0; k < K.MAX; k++)
			{
				d.Open((int)k);
				Assert.Equal(loc.GetString("AWAKE_SCENE_" + k + "_TITLE"), t.text);
				Assert.Equal(loc.GetString("AWAKE_SCENE_" + k + "_TEXT"), m.text);
				Assert.DoesNotContain("AWAKE", t.text + m.text);
			}
		}
		UserDataManager.GameConfigData.Language = SystemLanguage.English;
		d.Open(0);
		Assert.Equal("Network Error", t.text);

		// A stub is restarted on the same URL before the retry, so the retry hides the dialog and
		// start-up then receives the info.
		mServer = Server.Start(url);
		d.OnClickRetryButton();
		Assert.False(d.gameObject.activeSelf);
		RunUntil(() => start.Result != AwakeSceneStart.RESULT.NONE);
		Assert.Equal(AwakeSceneStart.RESULT.RECEIVED, start.Result);
		Assert.False(d.gameObject.activeSelf);
		Assert.False(EngineHost.QuitRequested);
		// The confirm button asks the engine to quit, which the host records.
		d.OnClickConfirmButton();
		Assert.True(EngineHost.QuitRequested);
	}
}
