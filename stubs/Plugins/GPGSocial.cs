// Stands in for the Google Play Games plug-in's social platform (GPGSocial): no Google account is
// signed in here, so sign-in answers false, nothing is reported and no achievement is loaded.
using System;

namespace UnityEngine.SocialPlatforms
{
	public class GPGSocial : ISocialPlatform
	{
		// The engine's local user (stubs/UnityEngine/Social.cs): not signed in, and sign-in answers false.
		ILocalUser m_LocalUser = new LocalUser();

		public ILocalUser localUser { get { return m_LocalUser; } }

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			if (callback != null)
				callback(new IAchievement[0]);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (callback != null)
				callback(false);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (callback != null)
				callback(false);
		}

		public void ShowAchievementsUI()
		{
		}

		public void ShowLeaderboardUI()
		{
		}
	}
}
