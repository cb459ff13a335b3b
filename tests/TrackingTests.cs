/*
 * Checks which AppsFlyer events TrackingBehaviour records for asset downloads, payments and
 * tutorial step changes.
 */
using System.Linq;
using System.Reflection;
using Xunit;

public class TrackingTests : GameTest
{
	public TrackingTests()
	{
		// Resets the private static previous step and clears the shared event list, since both
		// outlive a single test.
		typeof(TrackingBehaviour).GetField("sPreviousTutorialStep", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
		AppsFlyer.Events.Clear();
	}

	[Fact]
	public void SendsEvents()
	{
		var t = Make<TrackingBehaviour>();
		Assert.Same(t, TrackingBehaviour.Instance);
		t.FinishDownloadAssets();
		t.SendPayment("p", 2, "USD", 0.5);
		UserDataManager.TutorialStepIndex.Value = 3;
		UserDataManager.TutorialStepIndex.Value = 7;
		Assert.Equal(new[]
		{
			"af_content_view af_content_type=Download Assets af_content_id=Finish",
			"af_purchase af_content_id=p af_quantity=2 af_currency=USD af_revenue=0.5",
			"af_tutorial_completion af_success=true af_content_id=7",
		}, AppsFlyer.Events.Select(e => e.name + string.Concat(e.values.Select(v => " " + v.Key + "=" + v.Value))));
	}

	[Fact]
	public void DoneAtFirstStepEventSendsNothing()
	{
		// With the previous step still 0, reaching step 7 records no completion event.
		Make<TrackingBehaviour>();
		UserDataManager.TutorialStepIndex.Value = 7;
		Assert.Empty(AppsFlyer.Events);
	}
}
