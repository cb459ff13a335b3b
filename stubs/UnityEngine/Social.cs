// Part of the stand-in for the Unity engine (not the real engine): the Social API and its default local platform.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void LoadAchievements(Action<IAchievement[]> callback);

		void ReportProgress(string achievementID, double progress, Action<bool> callback);
	}

	public interface ILocalUser
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}

	public interface IAchievement
	{
		string id { get; }

		double percentCompleted { get; }

		bool completed { get; }

		DateTime lastReportedDate { get; }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new Local();

		public static ILocalUser localUser => Active.localUser;

		public static void LoadAchievements(Action<IAchievement[]> callback) => Active.LoadAchievements(callback);

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
	}

	// The default platform: a local user, signed in by Authenticate, whose achievements are kept in memory.
	public class Local : ISocialPlatform, ILocalUser
	{
		readonly Dictionary<string, Achievement> reported = new Dictionary<string, Achievement>();

		public ILocalUser localUser => this;

		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback?.Invoke(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (authenticated)
			{
				reported[achievementID] = new Achievement { id = achievementID, percentCompleted = progress, lastReportedDate = DateTime.Now };
			}
			callback?.Invoke(authenticated);
		}

		public void LoadAchievements(Action<IAchievement[]> callback) => callback?.Invoke(reported.Values.ToArray<IAchievement>());

		sealed class Achievement : IAchievement
		{
			public string id { get; set; }

			public double percentCompleted { get; set; }

			public bool completed => percentCompleted >= 100.0;

			public DateTime lastReportedDate { get; set; }
		}
	}
}
