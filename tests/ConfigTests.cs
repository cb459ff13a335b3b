/*
 * Checks GameConfigData defaults, that saved settings survive an engine reset through PlayerPrefs,
 * and the push JSON it builds.
 */
using System;
using UnityEngine;
using Xunit;

public class ConfigTests : GameTest
{
	[Fact]
	public void DefaultsSaveLoadAndJson()
	{
		var c = new GameConfigData();
		Assert.True(c.IsOnBgm && c.IsOnSound && c.IsOnPush && c.IsOnEffect);
		Assert.Equal(1f, c.BgmVolume);
		Assert.Equal(1f, c.SoundVolume);
		Assert.Equal(SystemLanguage.English, c.Language);

		string url = Environment.GetEnvironmentVariable(TestServer.SERVER_URL_SETTING);
		// Points the server URL at a loopback address for the Save call and restores the earlier
		// value right after.
		Environment.SetEnvironmentVariable(TestServer.SERVER_URL_SETTING, "http://127.0.0.1:9/");
		c.IsOnBgm = c.IsOnPush = false;
		c.BgmVolume = 0.25f;
		c.SoundVolume = 0.5f;
		c.Language = SystemLanguage.Japanese;
		c.Save();
		Environment.SetEnvironmentVariable(TestServer.SERVER_URL_SETTING, url);
		// PlayerPrefs live in a file that Reset does not delete, so the new GameConfigData reads
		// back the saved values. The untouched sound and effect flags stay on.
		EngineHost.Reset();
		c = new GameConfigData();
		Assert.False(c.IsOnBgm || c.IsOnPush);
		Assert.True(c.IsOnSound && c.IsOnEffect);
		Assert.Equal(0.25f, c.BgmVolume);
		Assert.Equal(0.5f, c.SoundVolume);
		Assert.Equal(SystemLanguage.Japanese, c.Language);

		// createJSON encodes only the push flag passed in, as "y" or "n".
		Assert.Equal("{\"is_push_message\":\"y\"}", c.createJSON(true));
		Assert.Equal("{\"is_push_message\":\"n\"}", c.createJSON(false));
	}
}
