// Stand-in for the Google Play Games plug-in (sign-in and achievements service).
using GooglePlayGames.BasicApi;
using UnityEngine;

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
	// Signs the local user in and keeps the reported progress, as the engine's local platform does.
	public class PlayGamesPlatform : Local
	{
		static PlayGamesPlatform instance;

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
	}
}
