/*
 * Builds a field level hierarchy by path and feeds points to FieldLevelManager. Each filled gauge
 * raises the level, lights a lamp, plays a sound, pauses the game and spawns a slot machine under
 * the PopUp Layer object. Finishing a spin pays the level's prize and resumes play. Points are
 * refused while disabled, in multiplayer, after the stage finishes, during a spin and at level 4.
 * Reflection sets the private count of queued slots.
 */
using System.Reflection;
using UnityEngine;
using Xunit;
using State = FieldLevelManager.AnimationState;

public class FieldLevelTests : GameTest
{
	/// <summary>
	/// Walks a slash-separated path under parent, reusing existing children and creating missing
	/// ones, so several paths share the size/image prefix. Returns the last object.
	/// </summary>
	static GameObject Child(GameObject parent, string path)
	{
		Transform t = parent.transform;
		foreach (string n in path.Split('/'))
		{
			Transform c = t.FindChild(n) ?? new GameObject(n).transform;
			c.parent = t;
			t = c;
		}
		return t.gameObject;
	}

	[Fact]
	public void LevelUpSlotAndPrizes()
	{
		var root = new GameObject("FieldLevel");
		Child(root, "size/image/FieldLevel_Score/FieldLevel_0005_Eff").AddComponent<SpriteRenderer>();
		Child(root, "size/image/TreasureBox").AddComponent<SpriteRenderer>();
		var ramp = Child(root, "size/image/FieldLevel_Ramp_Eff");
		var lamps = new GameObject[4];
		for (int i = 0; i < 4; i++)
			lamps[i] = Child(root, "size/image/FieldLevel_Level/FieldLevel_Level_" + (i + 1));
		var anim = root.AddComponent<Animator>();
		var f = root.AddComponent<FieldLevelManager>();
		f.GaugeAnimator = Make<Animator>();
		var layer = new GameObject("PopUp Layer");
		var gm = new GameObject("InGame", typeof(GimmickManager)).AddComponent<InGameManager>();
		var ball = Make<Ball>();
		gm.CurrentBallController = ball.gameObject.AddComponent<BallController>();
		var ui = Make<InGameScene>().InGameUi;
		var skill = Make<Skill>();
		Make<ResourceManager>();
		// Slot machines and the ground dialog load by path, so both are registered. The slot
		// prefab carries a SlotMachine for the lookups under PopUp Layer.
		EngineHost.RegisterPrefab("Prefab/ETC/prefab_SlotMachine.prefab", () => new GameObject("Slot", typeof(SlotMachine)));
		EngineHost.RegisterPrefab("Prefab/UI/prefab_ui_dlg_ground.prefab", () => new GameObject("Ground"));
		UserDataManager.FieldLevelID.Value = "4^2^3^1";
		var data = SingletoneMonobehaviour<InGameDataManager>.Instance;
		Frames(1);

		// Three 300-point calls, made while disabled, in multiplayer and after the stage finishes,
		// add nothing, as the level-0 check below shows.
		f.SetFieldLevelEnable(false);
		f.addFieldLevel(300);
		f.SetFieldLevelEnable(true);
		data.isMulti = true;
		f.addFieldLevel(300);
		data.isMulti = false;
		gm.IsFinishStage = true;
		f.addFieldLevel(300);
		gm.IsFinishStage = false;
		f.addFieldLevel(100);
		Assert.Equal(100f, root.GetComponentInChildren<SpriteRenderer>().sprite.rect.height);
		// 100 + 125 = 225 points stay at level 0 and one more reaches level 1, so 226 fill the
		// gauge. The later 226-point calls rely on this.
		f.addFieldLevel(125);
		Assert.Equal(0, f.fieldLevelLV);

		f.addFieldLevel(1);
		Assert.Equal(1, f.fieldLevelLV);
		Assert.True(lamps[0].activeSelf && !lamps[1].activeSelf && ramp.activeSelf && anim.GetBool("IsMaxGauge"));
		// The level-up sound is found playing, then stopped, so the existence check goes from 1 to
		// 0.
		Assert.Equal(1, SdLibAPI.SdSoundSystem_SoundCtrl_IsExist(1));
		SingletoneMonobehaviour<SoundManager>.Instance.StopSound(SOUND_INDEX.se_feedlevel_complete);
		Assert.Equal(0, SdLibAPI.SdSoundSystem_SoundCtrl_IsExist(1));
		Assert.True(ball.IsPause && gm.pauseGame && f.IsPlaySlotMachine);
		Assert.NotNull(layer.GetComponentInChildren<SlotMachine>());
		// Points added while the slot machine plays are refused, so the level stays at 1.
		f.addFieldLevel(300);
		Assert.Equal(1, f.fieldLevelLV);
		// One spin length ends the slot. The game resumes, the slot object goes and the gauge
		// resets. The prize shows as 3 treasure boxes and a score of 4000.
		Frames(1, SlotMachine.SPIN_SECONDS);
		Assert.True(!ball.IsPause && !gm.pauseGame && !f.IsPlaySlotMachine && !ramp.activeSelf);
		Assert.Null(layer.GetComponentInChildren<SlotMachine>());
		Assert.Equal(3, ui.TreasureBoxCount);
		Assert.Equal(4000, gm.Score);
		Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("ui_FieldLevel_GimmickGauge_Default") && !anim.GetBool("IsMaxGauge"));

		// The queue is unreachable through addFieldLevel while a slot refuses points, so it is set here.
		f.addFieldLevel(226);
		// A queued count of 1 makes the level-2 slot run twice. The first spin pays 100 coins and
		// starts another slot with the game still paused. The second brings coins to 200 and the
		// UseSlotMachine count to 3, one spin at level 1 and two at level 2.
		typeof(FieldLevelManager).GetField("mStackSlotCount", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, 1);
		Frames(1, SlotMachine.SPIN_SECONDS);
		Assert.Equal(100, gm.Coin);
		Assert.True(ball.IsPause && gm.pauseGame && f.IsPlaySlotMachine);
		Frames(1, SlotMachine.SPIN_SECONDS);
		Assert.Equal(3, gm.GetStageMissionValue(StageMissionType.UseSlotMachine));
		Assert.Equal(200, gm.Coin);
		Assert.False(gm.pauseGame);

		// Levels 3 and 4 take 226 points and one spin each. At level 4 both animators show
		// IsMaxSlot, the ball holds skill 5, and extra points leave the level at 4.
		for (int lv = 3; lv <= 4; lv++)
		{
			f.addFieldLevel(226);
			Frames(1, SlotMachine.SPIN_SECONDS);
		}
		Assert.Equal(500, gm.Coin);
		Assert.Equal(5, skill.SkillId);
		Assert.Same(ball, skill.SkillBall);
		Assert.Equal(5, ui.TreasureBoxCount);
		Assert.Equal(12000, gm.Score);
		Assert.True(lamps[3].activeSelf && anim.GetBool("IsMaxSlot") && f.GaugeAnimator.GetBool("IsMaxSlot"));
		f.addFieldLevel(300);
		Assert.Equal(4, f.fieldLevelLV);

		// GimmickHit plays on the gauge animator. Once StageClear is set, a later Combo request
		// leaves both the state and the root animation at stage clear.
		f.ChangeAnimetion(State.GimmickHit);
		Assert.True(f.GaugeAnimator.GetCurrentAnimatorStateInfo(0).IsName("ui_FieldLevel_ScoreEffect_Hit"));
		f.ChangeAnimetion(State.StageClear);
		f.ChangeAnimetion(State.Combo);
		Assert.Equal(State.StageClear, f.GetAnimationState());
		Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("ui_FieldLevel_StageClear"));
	}
}
