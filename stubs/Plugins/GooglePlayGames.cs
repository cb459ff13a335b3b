// Stand-in for the Google Play Games plug-in (sign-in and achievements service).
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public struct PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesPlatform instance;
		readonly Dictionary<string, Achievement> reported = new Dictionary<string, Achievement>();

		// Each initialization starts a new session with nothing reported.
		public static void InitializeInstance(PlayGamesClientConfiguration configuration) => instance = new PlayGamesPlatform();

		public static PlayGamesPlatform Activate()
		{
			if (instance == null)
			{
				instance = new PlayGamesPlatform();
			}
			Social.Active = instance;
			return instance;
		}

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
