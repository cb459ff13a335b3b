/*
 * Drives SoundManager through effect playback, the sound-off setting, BGM start, repeat, volume,
 * pause and resume, stop, and bank loading, checking each result through the native sound control
 * calls.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static SdLibAPI;

public class SoundTests : GameTest
{
	const SOUND_INDEX Bgm = (SOUND_INDEX)1, Se = SOUND_INDEX.se_feedlevel_complete;

	/// <summary>
	/// Counts the live sound handles among ids 1 to 256.
	/// </summary>
	static int Live() => Enumerable.Range(1, 256).Count(i => SdSoundSystem_SoundCtrl_IsExist(i) == 1);

	[Fact]
	public void EffectsAndBgm()
	{
		Make<ResourceManager>();
		var sm = SingletoneMonobehaviour<SoundManager>.Instance;
		int se = sm.PlaySound(Se);
		Assert.True(se > 0);
		Assert.Equal(1, SdSoundSystem_SoundCtrl_IsExist(se));
		UserDataManager.GameConfigData.IsOnSound = false;
		Assert.Equal(-1, sm.PlaySound(Se));
		UserDataManager.GameConfigData.IsOnSound = true;

		int bgm = sm.PlayBGM(Bgm);
		Assert.Equal(1, SdSoundSystem_SoundCtrl_IsExist(bgm));
		Assert.Equal(Bgm, sm.NowBgmId);
		// Requesting the BGM that is already playing returns 0 instead of a new handle.
		Assert.Equal(0, sm.PlayBGM(Bgm));
		sm.ChangeBgmVolume(0.25f);
		Assert.Equal(0.25f, SdSoundSystem_SoundCtrl_GetVolume(bgm));
		sm.SendMessage("OnApplicationPause", true);
		Assert.Equal(0, SdSoundSystem_SoundCtrl_IsExist(bgm));
		int n = Live();
		sm.SendMessage("OnApplicationPause", false);
		Assert.Equal(n + 1, Live());
		Assert.Equal(0, sm.PlayBGM(Bgm));
		sm.StopBgm();
		Assert.Equal(n, Live());
		Assert.Equal(-1, sm.PlayBGM(Se));

		sm.UnregisterBank((int)Se);
		Assert.Equal(1, SdSoundSystem_SoundCtrl_IsExist(sm.PlaySound(Se)));

		sm.UnregisterAllBank();
		string root = EngineHost.ResourcesRoot;
		// A random, nonexistent resource root makes bank loading fail, so PlaySound returns 0; the
		// finally block restores the root for later tests.
		EngineHost.ResourcesRoot = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		try
		{
			Assert.Equal(0, sm.PlaySound(Se));
		}
		finally
		{
			EngineHost.ResourcesRoot = root;
		}
	}
}
