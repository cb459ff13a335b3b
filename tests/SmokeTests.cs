using UnityEngine;
using Xunit;

public class SmokeTests : GameTest
{
	[Fact]
	public void EngineRuns()
	{
		var popup = Make<Dlg_Awake_Popup>();
		Frames(2);
		Assert.True(popup != null);
	}
}
