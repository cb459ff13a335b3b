/*
 * Tests the tutorial flow: TutorialController picks a text panel per step type and fills it, gates
 * NEXT on delay, typing and highlight clicks, and asks before skipping; NarrationTextController
 * reveals text letter by letter, and the epilogue menu reads character names from the view.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : GameTest
{
	static int Step => UserDataManager.TutorialStepIndex.Value;

	/// <summary>
	/// Builds a narration controller whose alpha sender fades the same Text it displays.
	/// </summary>
	static NarrationTextController Narr()
	{
		var go = new GameObject("n");
		var n = go.AddComponent<NarrationTextController>();
		n.Text = go.AddComponent<Text>();
		n.TextAlphaSending = go.AddComponent<TextAlphaSending>();
		n.TextAlphaSending.Text = n.Text;
		return n;
	}

	/// <summary>
	/// Wires a TutorialView with three text panels, a name label, a skip button and two character
	/// names, indexed 0 and 1.
	/// </summary>
	static TutorialView View()
	{
		var v = Make<TutorialView>();
		v.CharacterText = Narr();
		v.SystemText = Narr();
		v.NarrationText = Narr();
		v.CharacterName = Make<Text>();
		v.SkipButton = new GameObject("s");
		v.CharacterNames = new[] { "Ann", "Bob" };
		return v;
	}

	/// <summary>
	/// Asserts that only panel t is active, along with the skip button state and t's text.
	/// </summary>
	static void Shows(TutorialView v, NarrationTextController t, bool skip, string text)
	{
		foreach (var n in new[] { v.CharacterText, v.SystemText, v.NarrationText })
			Assert.Equal(n == t, n.gameObject.activeSelf);
		Assert.Equal(skip, v.SkipButton.activeSelf);
		Assert.Equal(text, t.Text.text);
	}

	[Fact]
	public void ExecuteShowsEachStepType()
	{
		var c = Make<TutorialController>();
		var v = View();
		c.ExecuteTutorial(1);
		Shows(v, v.CharacterText, true, "Welcome aboard, commander!");
		Assert.Equal("Bob", v.CharacterName.text);
		// Starting a step begins typing and the pre-input delay together.
		Assert.True(c.IsTyping && c.IsDelay);
		c.ExecuteTutorial(2);
		Shows(v, v.SystemText, true, "Tap the highlighted button.");
		c.ExecuteTutorial(3);
		Shows(v, v.SystemText, true, "Tap the highlighted button.");
		c.ExecuteTutorial(4);
		Shows(v, v.NarrationText, true, "Long ago, the skies were calm.");
		c.ExecuteTutorial(5);
		Shows(v, v.SystemText, false, "Loading the field...");
		c.ExecuteTutorial(6);
		Shows(v, v.NarrationText, false, "And so the journey began.");
		// Character index 0 picks the first name, Ann.
		c.ExecuteTutorial(endTutorialType.TYPE_CHARACTER_MESSAGE, "Hi", 0, null);
		Shows(v, v.CharacterText, true, "Hi");
		Assert.Equal("Ann", v.CharacterName.text);
		c.ExecuteTutorial(endTutorialType.TYPE_NARRATION, "Yo", 0, "bg");
		Shows(v, v.NarrationText, true, "Yo");
		Assert.Equal("bg", v.BackgroundName);
	}

	[Fact]
	public void NextWaitsForDelayTypingAndHighlight()
	{
		UserDataManager.TutorialStepIndex.Value = 1;
		var c = Make<TutorialController>();
		var v = View();
		c.ExecuteTutorial(endTutorialType.TYPE_SYSTEM_MESSAGE, "Hi", 0, null);
		// Typing ends by frame 47, but NEXT is still ignored until two more frames pass.
		Frames(47);
		Assert.False(c.IsTyping);
		c.OnClickEvent("NEXT");
		Assert.Equal(1, Step);
		Frames(2);
		// Click ids other than NEXT do not advance the step.
		c.OnClickEvent("0");
		c.OnClickEvent("Foo");
		Assert.Equal(1, Step);
		c.OnClickEvent("NEXT");
		Assert.Equal(2, Step);
		Shows(v, v.SystemText, true, "Tap the highlighted button.");
		Frames(49);
		Assert.True(c.IsTyping);
		c.OnClickEvent("NEXT");
		Assert.Equal(2, Step);
		Frames(20);
		Assert.False(c.IsTyping);
		c.OnClickEvent("NEXT");
		Assert.Equal(3, Step);
		// Step 3 waits for a highlight click, and NEXT does not move past it.
		Frames(49);
		c.OnClickEvent("NEXT");
		Assert.Equal(3, Step);
		var f = Make<BaseItemFrame>();
		int k = 0;
		f.Click_Event = x => k++;
		f.Press_Event = x => k += 10;
		// The highlight click fires the frame's Click_Event once, not Press_Event, and advances to
		// step 4.
		c.SendMessage("OnClickHighLight", f);
		Assert.Equal(1, k);
		Assert.Equal(4, Step);
		Shows(v, v.NarrationText, true, "Long ago, the skies were calm.");
	}

	[Fact]
	public void SkipAsksThenEndsTutorial()
	{
		Make<ResourceManager>();
		// Stubs the yes/no dialog prefab so SKIP can open a popup.
		EngineHost.RegisterPrefab("Prefab/UI/prefab_ui_dlg_yesno.prefab", () => new GameObject("yn"));
		UserDataManager.TutorialStepIndex.Value = 2;
		var c = Make<TutorialController>();
		var user = Singletone<UserDataManager>.Instance;
		c.OnClickEvent("SKIP");
		var p = Object.FindObjectOfType<UIPopUp>();
		Assert.Equal(new object[] { "Tutorial", "Skip the tutorial?" }, p.Param);
		p.OnClickNo();
		Assert.False(p);
		Assert.False(user.IsTutorialDone());
		c.OnClickEvent("SKIP");
		p = Object.FindObjectOfType<UIPopUp>();
		p.OnClickYes();
		Assert.False(p);
		Assert.True(user.IsTutorialDone());
	}

	[Fact]
	public void NarrationTypesLetterByLetterAndCompletesOnce()
	{
		var n = Narr();
		int done = 0;
		n.OnCompleteTyping = () => done++;
		n.SetDescription("abc");
		Frames(4);
		// Vertices appear six at a time; after frame five, vertex 0 is opaque while vertex 6 is
		// still at alpha 0.
		Assert.Equal(6, EngineHost.GetVertices(n.Text).Count);
		Frames(1);
		var v = EngineHost.GetVertices(n.Text);
		Assert.Equal(new byte[] { 12, 255, 0 }, new[] { (byte)v.Count, v[0].color.a, v[6].color.a });
		// Skipping makes every vertex opaque within three frames, but OnCompleteTyping fires only
		// later, and only once.
		n.OnRequestTypingSkip();
		Frames(3);
		Assert.Equal(0, done);
		Assert.All(EngineHost.GetVertices(n.Text), x => Assert.Equal(255, x.color.a));
		Frames(5);
		Assert.Equal(1, done);
	}

	[Fact]
	public void EpilogueShowsNameAndTypesText()
	{
		// The view made here supplies CharacterNames, whose entry 1 is Bob.
		View();
		var e = Make<Menu_Tutorial_Epilogue>();
		e.Name = Make<Text>();
		e.TalkText = Narr();
		e.SetText("Go", 1);
		Assert.Equal("Bob", e.Name.text);
		Frames(1);
		Assert.Equal(6, EngineHost.GetVertices(e.TalkText.Text).Count);
		Frames(9);
		Assert.True(e.TalkText.GetIsCompleteTyping());
	}
}
