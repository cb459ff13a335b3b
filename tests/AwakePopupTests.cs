using System;
using GameServerStub;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using K = Dlg_Awake_Popup.AWAKE_EXCEPTION_KIND;

public class AwakePopupTests : GameTest
{
	Server mServer;

	public override void Dispose()
	{
		base.Dispose();
		mServer?.Stop();
		Environment.SetEnvironmentVariable(TestServer.SERVER_URL_SETTING, null);
	}

	[Fact]
	public void FailedStartOpensPopupRetryAndQuit()
	{
		// A free loopback address with no server behind it yet.
		mServer = Server.Start();
		string url = mServer.Prefix;
		mServer.Stop();
		Environment.SetEnvironmentVariable(TestServer.SERVER_URL_SETTING, url);
		var d = Make<Dlg_Awake_Popup>();
		Text t = Make<Text>(), m = Make<Text>();
		Set(d, "_title", t);
		Set(d, "_message", m);
		d.gameObject.SetActive(false);
		var start = Make<AwakeSceneStart>();
		Set(start, "_awakePopup", d);
		UserDataManager.GameConfigData.Language = SystemLanguage.Japanese;
		RunUntil(() => d.gameObject.activeSelf);
		Assert.Equal(new[] { "通信エラー", "サーバーに接続できませんでした。もう一度お試しください。" }, new[] { t.text, m.text });
		Assert.Equal(AwakeSceneStart.RESULT.NONE, start.Result);

		var loc = Singletone<TemporaryLocalizeStrings>.Instance;
		foreach (var lang in new[] { SystemLanguage.English, SystemLanguage.Japanese })
		{
			UserDataManager.GameConfigData.Language = lang;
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

		mServer = Server.Start(url);
		d.OnClickRetryButton();
		Assert.False(d.gameObject.activeSelf);
		RunUntil(() => start.Result != AwakeSceneStart.RESULT.NONE);
		Assert.Equal(AwakeSceneStart.RESULT.RECEIVED, start.Result);
		Assert.False(d.gameObject.activeSelf);
		Assert.False(EngineHost.QuitRequested);
		d.OnClickConfirmButton();
		Assert.True(EngineHost.QuitRequested);
	}
}
