/*
 * Connects the game to Google Play Games achievements. Initialize activates the Play Games
 * platform and authenticates the local user, and a successful login loads the user's achievements
 * into a cache keyed by ID. Handlers for tutorial step and user level changes, subscribed in
 * Start, report progress for matching data-table achievements. They skip entries the cache marks
 * completed, then reload achievements to refresh it. Start must run before any authentication
 * result arrives, because the cache is created there.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;

using ST;

public class SocialServiceManager : SingletoneMonobehaviour<SocialServiceManager>
{
	#region Privates
	/// <summary>
	/// Holds the last loaded achievements by id; it is rebuilt on each non-empty load and used to
	/// skip reports for achievements already completed.
	/// </summary>
	Dictionary<string, IAchievement> mLoadedAchivements;
	#endregion

	#region Class methods

	#region Public class methods
	public void Initialize()
	{
		PlayGamesClientConfiguration lConfiguration = new PlayGamesClientConfiguration.Builder ().Build ();
		GooglePlayGames.PlayGamesPlatform.InitializeInstance (lConfiguration);
		GooglePlayGames.PlayGamesPlatform.Activate ();
		
		Social.localUser.Authenticate (ProcessAuthentication);
	}
	#endregion

	#region Private class methods
	void ProcessAuthentication(bool iSuccess)
	{
		if (iSuccess) 
		{
			Social.LoadAchievements(ProcessLoadedAchievements);
			DebugLog.Debug("SocialServiceManager: Success to authenticate");
		} 
		else 
		{
			DebugLog.Debug("SocialServiceManager: Failed to authenticate");
		}
	}

	void ProcessLoadedAchievements(IAchievement[] iAchievements)
	{
		// An empty result leaves the previous cache as it was instead of clearing it.
		if (iAchievements.Length == 0) 
		{
			DebugLog.Debug("SocialServiceManager: no achievements found");
		} 
		else 
		{
			mLoadedAchivements.Clear();
			
			DebugLog.Debug("SocialServiceManager: Got " + iAchievements.Length + " achievement instances");

			string lOutput = "My achievements:\n";
			foreach (IAchievement  achievement in iAchievements) {
				// Dictionary.Add throws ArgumentException if the platform returns two achievements
				// with the same id.
				mLoadedAchivements.Add(achievement.id, achievement);
				lOutput += "\t" + achievement.id + " " + achievement.percentCompleted + " "
					+ achievement.completed + " " + achievement.lastReportedDate + "\n";
			}
			
			DebugLog.Debug(lOutput);
		}
	}

	void OnChangeTutorialStep(int iStep)
	{
		DebugLog.Debug("SocialServiceManager: On change tutorial step to " + iStep);

		if (!Social.localUser.authenticated) 
		{
			return;
		}

		List<static_achievements_item> lAchievements = Singletone<DataTableManager>.Instance.achivement_DataTable.GetAchievements(static_achievements_item.ConditionType.TUTORIAL_STEP);
		if ((lAchievements != null) && (lAchievements.Count > 0)) 
		{
			int lAchievementCount = lAchievements.Count;
			for (int lAchievementIndex = 0; lAchievementIndex < lAchievementCount; lAchievementIndex++) 
			{
				static_achievements_item lCurrentMissionData = lAchievements[lAchievementIndex];
				string lAndroidAchievementId = lCurrentMissionData.AchievementID_Android;

				// Rows whose Android achievement ID is empty are not reported.
				if (lAndroidAchievementId == string.Empty) 
				{
					continue;
				}

				if ((mLoadedAchivements.ContainsKey(lAndroidAchievementId)) 
				 && (mLoadedAchivements[lAndroidAchievementId].completed)) 
				{
					continue;
				}

				// Tutorial achievements are all or nothing: 100 percent once the whole tutorial is
				// done, otherwise 0, whatever value iStep has.
				bool lTutorialDone = Singletone<UserDataManager>.Instance.IsTutorialDone();
				double lPercent = (lTutorialDone ? 100.0d : 0.0d);
				Social.ReportProgress(lAndroidAchievementId, lPercent, null);
				DebugLog.Debug("SocialServiceManager: Report progress " + lAndroidAchievementId + " = " + lPercent);
			}
			// Reloading refreshes the completed flags, so later changes skip achievements that
			// have just been finished; it runs even when every row was skipped.
			Social.LoadAchievements(ProcessLoadedAchievements);
		}
	}

	void OnChangeUserLevel(int iLevel)
	{
		DebugLog.Debug("SocialServiceManager: On change user level to " + iLevel);
		
		if (!Social.localUser.authenticated) 
		{
			return;
		}
		
		List<static_achievements_item> lAchievements = Singletone<DataTableManager>.Instance.achivement_DataTable.GetAchievements(static_achievements_item.ConditionType.USER_LEVEL);
		if ((lAchievements != null) && (lAchievements.Count > 0)) 
		{
			int lAchievementCount = lAchievements.Count;
			for (int lAchievementIndex = 0; lAchievementIndex < lAchievementCount; lAchievementIndex++) 
			{
				static_achievements_item lCurrentMissionData = lAchievements[lAchievementIndex];
				string lAndroidAchievementId = lCurrentMissionData.AchievementID_Android;
				
				if (lAndroidAchievementId == string.Empty) 
				{
					continue;
				}
				
				if ((mLoadedAchivements.ContainsKey(lAndroidAchievementId)) 
				    && (mLoadedAchivements[lAndroidAchievementId].completed)) 
				{
					continue;
				}
				
				// Progress scales linearly up to the target level in Value. With Value 20 and
				// iLevel 5, (float)5 / 20 * 100 gives 25; at level 20 or above the result is
				// capped at 100.
				double lPercent = iLevel >= lCurrentMissionData.Value ? 100.0d : (float)iLevel / lCurrentMissionData.Value * 100.0d;
				Social.ReportProgress(lAndroidAchievementId, lPercent, null);
				DebugLog.Debug("SocialServiceManager: Report progress " + lAndroidAchievementId + " = " + lPercent);
			}
			Social.LoadAchievements(ProcessLoadedAchievements);
		}
	}
	#endregion

	#region MonoBehaviour methods
	void Start()
	{
		// The cache is created here, not in Initialize, so the change handlers and load callbacks
		// rely on Start having run.
		mLoadedAchivements = new Dictionary<string, IAchievement> ();
		UserDataManager.TutorialStepIndex.OnChangeEvent += OnChangeTutorialStep;
		UserDataManager.Level.OnChangeEvent += OnChangeUserLevel;
	}

	void OnDestroy()
	{
		UserDataManager.TutorialStepIndex.OnChangeEvent -= OnChangeTutorialStep;
		UserDataManager.Level.OnChangeEvent -= OnChangeUserLevel;
	}
	#endregion
	#endregion
}
