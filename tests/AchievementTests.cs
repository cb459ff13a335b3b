/*
 * Checks how SocialServiceManager reports progress through Social. With the default Local
 * platform, tutorial step 6 reports ach_tutorial at 0, and step 7 completes it. Level 3 reports
 * both level achievements, with ach_level_12 at 25, and level 13 completes it. Once the manager's
 * object is destroyed, reaching level 30 no longer completes ach_level_30. With a platform whose
 * user is never signed in, no progress is reported at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class AchievementTests : GameTest
{
	/// <summary>
	/// Gives each stored achievement id with its percent. It only works because LoadAchievements
	/// invokes the callback before returning, as Local does; otherwise d would still be null.
	/// </summary>
	static Dictionary<string, double> Reported()
	{
		Dictionary<string, double> d = null;
		Social.LoadAchievements(a => d = a.ToDictionary(x => x.id, x => x.percentCompleted));
		return d;
	}

	[Fact]
	public void ReportsTutorialAndLevel()
	{
		var m = Make<SocialServiceManager>();
		m.Initialize();
		Frames(1);
		Assert.True(Social.localUser.authenticated);
		UserDataManager.TutorialStepIndex.Value = 6;
		Assert.Equal(0, Reported()["ach_tutorial"]);
		// Going back to step 6 after step 7 must leave the tutorial at 100, not lower it.
		UserDataManager.TutorialStepIndex.Value = 7;
		UserDataManager.TutorialStepIndex.Value = 6;
		Assert.Equal(100, Reported()["ach_tutorial"]);
		UserDataManager.Level.Value = 3;
		Assert.Equal(new[] { "ach_level_12", "ach_level_30", "ach_tutorial" }, Reported().Keys.OrderBy(k => k));
		// 25 is level 3 out of 12, as a percent.
		Assert.Equal(25, Reported()["ach_level_12"]);
		UserDataManager.Level.Value = 13;
		Assert.Equal(100, Reported()["ach_level_12"]);
		UnityEngine.Object.Destroy(m.gameObject);
		UserDataManager.Level.Value = 30;
		Assert.True(Reported()["ach_level_30"] < 100);
	}

	/// <summary>
	/// Its user is never authenticated, and Reports counts every ReportProgress call, so a count of
	/// 0 proves nothing was sent.
	/// </summary>
	class Platform : ISocialPlatform, ILocalUser
	{
		public int Reports;
		public ILocalUser localUser => this;
		public bool authenticated => false;
		public void Authenticate(Action<bool> callback) { }
		public void LoadAchievements(Action<IAchievement[]> callback) => callback(new IAchievement[0]);
		public void ReportProgress(string id, double progress, Action<bool> callback) => Reports++;
	}

	[Fact]
	public void NothingReportedBeforeSignIn()
	{
		var p = new Platform();
		Social.Active = p;
		Make<SocialServiceManager>();
		Frames(1);
		UserDataManager.Level.Value = 3;
		UserDataManager.TutorialStepIndex.Value = 7;
		Assert.Equal(0, p.Reports);
	}
}
