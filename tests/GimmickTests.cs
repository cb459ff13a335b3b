/*
 * Checks gimmick effects on a ball and the gimmick registry. The speed gimmick scales the ball's
 * velocity and turns it to the gimmick's facing. A linked warp entry moves the ball to its exit
 * and adds score and a message. GimmickManager keeps each gimmick once and drops destroyed ones.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GimmickTests : GameTest
{
	const BindingFlags Priv = BindingFlags.NonPublic | BindingFlags.Instance;

	/// <summary>
	/// Passes when the two vectors lie within 1e-4 of each other, and prints both on failure.
	/// </summary>
	static void Near(Vector3 a, Vector3 b) => Assert.True(Vector3.Distance(a, b) < 1e-4f, a + " " + b);

	/// <summary>
	/// Creates a gimmick turned z degrees about the Z axis. The turn sets the direction its effect
	/// gives the ball.
	/// </summary>
	static T Gimmick<T>(float z) where T : GimmickController
	{
		var g = Make<T>();
		g.transform.localEulerAngles = new Vector3(0, 0, z);
		return g;
	}

	[Fact]
	public void RegistrySpeedAndWarp()
	{
		var gm = new GameObject("InGame", typeof(GimmickManager)).AddComponent<InGameManager>();
		var ui = Make<InGameScene>().InGameUi;
		Make<ResourceManager>();
		var ball = Make<Ball>();
		var col = ball.gameObject.AddComponent<Collider2D>();
		ball.Velocity = 10;

		var speed = Gimmick<GimmickSpeedController>(90);
		typeof(GimmickSpeedController).GetField("_Arrow", Priv).SetValue(speed, new GameObject("Arrow"));
		// A type_value of 1.5 takes velocity 10 to 15, and the 90-degree turn sends the ball along
		// negative X.
		speed.Initialize(speed.gameObject, new static_gimmick_item { type_value = 1.5f });
		speed.SendMessage("OnTriggerEnter2D", col);
		Near(-Vector3.right, ball.NormalizeVelocity);
		Assert.Equal(15f, ball.Velocity);
		Assert.Equal(1, SdLibAPI.SdSoundSystem_SoundCtrl_IsExist(1));
		SingletoneMonobehaviour<SoundManager>.Instance.StopSound(SOUND_INDEX.se_gimmick_hit);
		Assert.Equal(0, SdLibAPI.SdSoundSystem_SoundCtrl_IsExist(1));
		// With null data the speed gimmick leaves the velocity at 15.
		speed.Initialize(speed.gameObject, null);
		speed.SendMessage("OnTriggerEnter2D", col);
		Assert.Equal(15f, ball.Velocity);

		var hole = Gimmick<GimmickWarpHoleInController>(0);
		var exit = Gimmick<GimmickWarpHoleOutController>(180);
		exit.transform.position = new Vector3(5, 6, 0);
		// Entering the linked hole moves the ball to the exit, points it along the exit's
		// 180-degree facing, adds 100 score and shows one "Warp!".
		hole.LinkGimmick(exit);
		hole.SendMessage("OnTriggerEnter2D", col);
		Near(exit.transform.position, ball.transform.position);
		Near(-Vector3.up, ball.NormalizeVelocity);
		Assert.Equal(100, gm.Score);
		Assert.Equal(new[] { "Warp!" }, ui.StateMessages);
		// A collider with no Ball still adds score and a message. The unlinked hole below leaves
		// the ball where it was.
		hole.SendMessage("OnTriggerEnter2D", new GameObject().AddComponent<Collider2D>());
		Assert.Equal(200, gm.Score);
		Assert.Equal(2, ui.StateMessages.Count);
		var unlinked = Gimmick<GimmickWarpHoleInController>(0);
		ball.transform.position = Vector3.zero;
		unlinked.SendMessage("OnTriggerEnter2D", col);
		Near(Vector3.zero, ball.transform.position);

		// The private registry holds the four gimmicks made here. Adding exit again keeps four,
		// and destroying one removes it.
		var list = (List<GimmickController>)typeof(GimmickManager).GetField("List_GimmickController", Priv).GetValue(gm.GimmickManager);
		Assert.Equal(4, list.Count);
		GimmickManager.Add(exit);
		Assert.Equal(4, list.Count);
		Object.Destroy(unlinked.gameObject);
		Assert.Equal(3, list.Count);
		Assert.DoesNotContain(unlinked, list);
	}
}
