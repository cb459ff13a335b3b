using UnityEngine;
using UnityEngine.UI;
using Xunit;
using K = Dlg_Awake_Popup.AWAKE_EXCEPTION_KIND;

public class AwakePopupTests : GameTest
{
	[Fact]
	public void LocalizedTextsRetryAndQuit()
	{
		var d = Make<Dlg_Awake_Popup>();
		Text t = Make<Text>(), m = Make<Text>();
		Set(d, "_title", t);
		Set(d, "_message", m);
		d.InitMessage();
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
		d.Open(0);
		Assert.Equal("通信エラー", t.text);
		UserDataManager.GameConfigData.Language = SystemLanguage.English;
		d.Open(0);
		Assert.Equal("Network Error", t.text);

		bool called = false;
		d.gameObject.SetActive(false);
		d.Open("AWAKE_SCENE_NET_CHECK_TITLE", "other", () => called = d.gameObject.activeSelf == false);
		Assert.True(d.gameObject.activeSelf);
		Assert.Equal("Network Check", t.text);
		Assert.Equal("other", m.text);
		d.OnClickRetryButton();
		Assert.True(called);
		Assert.False(EngineHost.QuitRequested);
		d.OnClickConfirmButton();
		Assert.True(EngineHost.QuitRequested);
	}
}
