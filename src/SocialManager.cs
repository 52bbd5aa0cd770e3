/// <summary>
/// Wraps Unity's Social API with GPGSocial as the active platform. Login and AutoLogin both install
/// the platform and start authentication. On success, HandleAuthenticate loads achievements. In
/// every case it saves the authenticated state to the game config and refreshes the single-play
/// menu's social button when that scene is current. The Show and Report methods do nothing unless
/// the local user is authenticated.
/// </summary>
public class SocialManager
{
    public static void Login()
    {
        // A new GPGSocial replaces Social.Active on every call, before authentication starts.
        UnityEngine.Social.Active = new UnityEngine.SocialPlatforms.GPGSocial();
        UnityEngine.Social.localUser.Authenticate(new System.Action<bool>(SocialManager.HandleAuthenticate));
    }

    public static void AutoLogin()
    {
        UnityEngine.Social.Active = new UnityEngine.SocialPlatforms.GPGSocial();
        UnityEngine.Social.localUser.Authenticate(new System.Action<bool>(SocialManager.HandleAuthenticate));
    }

    public static bool IsLogging()
    {
        return UnityEngine.Social.localUser.authenticated;
    }

    public static void ShowLeaderboard()
    {
        if (UnityEngine.Social.localUser.authenticated)
        {
            UnityEngine.Social.ShowLeaderboardUI();
        }
    }

    public static void ShowAchievements()
    {
        if (UnityEngine.Social.localUser.authenticated)
        {
            UnityEngine.Social.ShowAchievementsUI();
        }
    }

    public static void ReportProgress(string szName, double progress)
    {
        if (UnityEngine.Social.localUser.authenticated)
        {
            UnityEngine.Social.ReportProgress(szName, progress, new System.Action<bool>(SocialManager.HandleProgressReported));
        }
    }

    public static void ReportScore(string leaderboard, long score)
    {
        if (UnityEngine.Social.localUser.authenticated)
        {
            // Unity's ReportScore takes the score first and the leaderboard id second, the reverse
            // of this method's parameters.
            UnityEngine.Social.ReportScore(score, leaderboard, new System.Action<bool>(SocialManager.HandleScoreRepored));
        }
    }

    public static void SaveSocialLogin()
    {
        // Stores the current authenticated flag and writes the config out on every call.
        GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_bSocialLogin = SocialManager.IsLogging();
        GlobalData.GetLevelManager().m_GameDataStorage.WriteGameConfigData();
    }

    private static void HandleAuthenticate(bool bSuccess)
    {
        if (bSuccess)
        {
            UnityEngine.Social.LoadAchievements(new System.Action<UnityEngine.SocialPlatforms.IAchievement[]>(SocialManager.HandleAchievementsLoaded));

            // The saved flag is read before SaveSocialLogin overwrites it, so this extra check
            // runs only when the previous save recorded no login. HandleAchievementsLoaded runs
            // the same check again once achievements arrive.
            if (!GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_bSocialLogin)
            {
                GlobalData.GetLevelManager().m_MissionManager.CheckAllMissionSocialReport();
            }
        }

        // Runs on failure too, saving false so that the next successful login counts as a fresh
        // one.
        SocialManager.SaveSocialLogin();

        if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.SinglePlayMenuScene)
        {
            MonoBehaviourExtend gameManager = GlobalData.GetGameManager();

            // The single-play menu's class type is checked before the cast; the as-cast still yields null
            // on mismatch.
            if (gameManager != null && gameManager.GetClassType() == CLASS_TYPE.CT_SINGLEPLAYMENU_SCENE_MGR)
            {
                SinglePlayMenuSceneManager singlePlayMenuSceneManager = gameManager as SinglePlayMenuSceneManager;

                // Unity's object truth test is false for both null and destroyed objects.
                if (singlePlayMenuSceneManager)
                {
                    singlePlayMenuSceneManager.m_SceneUI.CheckSocialBtn();
                }
            }
        }
    }

    private static void HandleFriendsLoaded(bool bSuccess)
    {
    }

    private static void HandleReadeboardLoaded(UnityEngine.SocialPlatforms.IScore[] score)
    {
    }

    private static void HandleAchievementsLoaded(UnityEngine.SocialPlatforms.IAchievement[] achievements)
    {
        // The loaded achievements array itself is not read. Only the mission check runs.
        GlobalData.GetLevelManager().m_MissionManager.CheckAllMissionSocialReport();
    }

    private static void HandleAchievementsDescription(UnityEngine.SocialPlatforms.IAchievementDescription[] achievementDescription)
    {
    }

    private static void HandleProgressReported(bool bSuccess)
    {
    }

    private static void HandleScoreRepored(bool bSuccess)
    {
    }
}
