/*
 * Checks two fade components over fixed frame times. ImageFade drives an Animator state through a
 * FadeSpeed parameter in both directions. ScreenFade draws a full-screen GUI overlay, and at the
 * end of a fade in it disables itself and sends a message to a target object.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FadeTests : GameTest
{
	[Fact]
	public void ImageFadePlaysStateBothWays()
	{
		var go = new GameObject("f");
		var a = go.AddComponent<Animator>();
		go.AddComponent<Image>();
		var f = go.AddComponent<ImageFade>();
		f.AnimationStateName = "BG_Far";
		// With the alpha limit at 0.5, fading in sets FadeSpeed to 1. The fade is still running
		// after two 0.25 s frames and done after the third.
		f.SetAlphaLimite(.5f);
		f.SetFade(true);
		Assert.Equal(1f, a.GetFloat("FadeSpeed"));
		Frames(2, .25f);
		Assert.True(f.IsFading());
		Frames(1, .25f);
		Assert.False(f.IsFading());
		// Fading out over 1.2 s sets FadeSpeed to -0.5 and starts from normalized time 0.5, the
		// alpha limit. It is still fading after 1 s and done after 1.25 s, back on BG_Far.
		f.SetFade(false, 1.2f);
		Assert.Equal(-.5f, a.GetFloat("FadeSpeed"));
		Assert.Equal(.5f, a.GetCurrentAnimatorStateInfo(0).normalizedTime);
		Frames(4, .25f);
		Assert.True(f.IsFading());
		Frames(1, .25f);
		Assert.False(f.IsFading());
		Assert.True(a.GetCurrentAnimatorStateInfo(0).IsName("BG_Far"));
	}

	[Fact]
	public void ScreenFadeInThenOut()
	{
		var f = Make<ScreenFade>();
		var p = Make<UIPopUp>();
		int n = 0;
		p.Callback = (i, o) => n++;
		f.SetSeconds(.5f);
		// The fade in gets a half-second length, a target object and the method name to send. The
		// popup's Callback counts that message.
		f.Fade(true, p.gameObject, "OnClickConfirm");
		// Set beforehand to check that drawing the overlay puts GUI.color back.
		GUI.color = Color.black;
		Frames(1, .125f);
		var d = EngineHost.GuiDraws.Single();
		// After 0.125 of 0.5 s the overlay is drawn white at alpha 0.75 over the whole 1280×720
		// screen.
		Assert.Equal(new Color(1, 1, 1, .75f), d.color);
		Assert.Equal(new Rect(0, 0, 1280, 720), d.rect);
		Assert.Equal(Color.black, GUI.color);
		Frames(2, .125f);
		Assert.True(f.enabled && f.IsFading());
		Assert.Equal(0, n);
		// At 0.5 s the component disables itself, sends the message once and stops drawing.
		Frames(1, .125f);
		Assert.False(f.enabled || f.IsFading());
		Assert.Equal(1, n);
		Assert.Empty(EngineHost.GuiDraws);
		// A fade out stays enabled after finishing and keeps drawing an opaque overlay, without
		// sending the message again.
		f.Fade(false);
		Frames(5, .125f);
		Assert.True(f.enabled);
		Assert.False(f.IsFading());
		Assert.Equal(1f, EngineHost.GuiDraws.Single().color.a);
		Assert.Equal(1, n);
	}
}
