/*
 * Tracks the current game scene and a history stack that back navigation returns through, and maps
 * scene values to Unity level names for loading. PushScene records the scene being left only for a
 * fixed set of scenes, removes an earlier copy of the target, then makes the target current;
 * PopScene restores the newest entry. Both refuse to leave team management while a starting slot
 * is empty, showing a popup instead. Initialize must run before any stack method, since SceneStack
 * starts null and no method checks for it. LoadScene tears down the active scene's manager before
 * loading a level, and clears the history when loading either menu scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneManager {
    /// <summary>
    /// Starting value before any push; because PushScene compares against it, a first unforced push
    /// of PressKeyScene is ignored.
    /// </summary>
    private GameScene currScene              = GameScene.PressKeyScene;

    /// <summary>
    /// The setter replaces the current scene without touching the stack and skips every check
    /// PushScene makes.
    /// </summary>
    public GameScene CurrentScene {
        get { return currScene; }
        set { currScene = value; }
    }

    //////////////////////////////////////////////////////////////////////////

    private List<GameScene> SceneStack       = null;

    //////////////////////////////////////////////////////////////////////////

    public bool Initialize() {
        SceneStack = new List<GameScene>();
        
        return true;
    }
    
    public GameScene PushScene(GameScene Scene, bool force = false) {
		
        // Pushing the scene that is already current does nothing and returns None unless force is
        // set, so callers can read None as no change.
        if (currScene == Scene && force == false)
            return GameScene.None;

		// While the lineup has an empty starting slot, leaving the lineup (team management) is refused
		// with a popup. This check also guards PopScene.
		if(currScene == GameScene.TeamManagementScene)
		{
			if(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsEmptyStartingPlayerCard())
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220240), false));
				// Returning here leaves both currScene and the stack untouched, so the player
				// stays where they are.
				return GameScene.None;
			}
		}
		else if(currScene == GameScene.OptionScene)
		{
			//옵션에서 저장하기로
			GlobalData.GetLevelManager().m_GameDataStorage.WriteGameConfigData();
		}


        // Only the first earlier copy of the target is removed, and entries above it stay.
        // Example: stack [SinglePlayMenu, Shop] with MailBox current; pushing SinglePlayMenu
        // leaves [Shop], then MailBox is added to give [Shop, MailBox].
        for (int i = 0; i < SceneStack.Count; ++i)
        {
            if (SceneStack[i] == Scene)
            {
                SceneStack.RemoveAt(i);
                break;
            }
        }

        // The scene being left is added only if absent, so each scene sits on the stack at most
        // once.
        if (SceneStack.Contains(currScene) == false)
        {
            // Scenes not listed are never recorded, so popping from a scene reached through them
            // returns to the last listed scene visited before them.
            switch (currScene)
            {
                case GameScene.OptionScene:
                case GameScene.TeamManagementScene:
                case GameScene.SinglePlayMenuScene:
                case GameScene.ShopScene:
                case GameScene.MailBoxScene:
                case GameScene.LeagueMainScene:
                case GameScene.LeagueMatchResultScene:
                case GameScene.BattleMode_LobbyScene:
					      SceneStack.Add(currScene);
					      break;
				    case GameScene.MissionScene:
				    case GameScene.AchievementScene:
				    // Example: with Mission current, pushing Achievement records nothing, so
				    // popping from Achievement returns to the scene that preceded Mission.
				    case GameScene.LeagueHallOfFameScene:
					      // 스킬훈련 <-> 미션 <-> 업적 <-> 명예의전당 이렇게 되므로 이건 스킵해서 돌아가게 해주자.
					      if (Scene != GameScene.MissionScene && Scene != GameScene.AchievementScene && Scene != GameScene.LeagueHallOfFameScene)
						      SceneStack.Add(currScene);
					      break;
            }
        }

        currScene = Scene;

        // On success the target is returned, matching the new currScene.
        return Scene;
    }

	public GameScene PopScene(bool bAndroid) {
        // With an empty stack nothing changes and None is returned.
        if (SceneStack.Count < 1)
            return GameScene.None;

		if(currScene == GameScene.TeamManagementScene && GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsEmptyStartingPlayerCard())
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220240), false));
			return GameScene.None;
		}

        // The top entry becomes current and is removed; the value returned is that new current
        // scene.
        currScene = SceneStack[SceneStack.Count - 1];
		SceneStack.RemoveAt(SceneStack.Count - 1);

        return currScene;
    }

    /// <summary>
    /// Reports whether the scene PopScene would return next is the single-play menu.
    /// </summary>
    public bool IsPrevScene_MainMenu() {
        if (SceneStack.Count < 1)
            return false;

        if (SceneStack[SceneStack.Count - 1] == GameScene.SinglePlayMenuScene)
            return true;

        return false;
    }

    public void DeleteScene(GameScene Scene) {
        if (SceneStack.Count < 1)
            return;
    
        // Only the first matching entry is removed.
        for (int i = 0; i < SceneStack.Count; ++i) {
            if (SceneStack[i] == Scene) {
                SceneStack.RemoveAt(i);
                break;
            }
        }

        // The current scene is reset to the new top even when no match was found; if the stack
        // ends up empty, currScene keeps its old value.
        if (SceneStack.Count > 0)
            currScene = SceneStack[SceneStack.Count - 1];
    }

    public void ClearSceneStack() {
        SceneStack.Clear();
    }

    public void LoadScene(GameScene Scene) {
        // The manager registered for the active scene is torn down first; PreLoadingSceneManager's
        // Destroy, for one, clears that global registration.
        MonoBehaviourExtend MB = GlobalData.GetGameManager();

        // Unity's bool conversion on an Object is false for null or destroyed objects, so a
        // missing manager is skipped.
        if (MB)
            MB.Destroy();

        GameUI.s_IsActive_MissionPopup = false;
        
        switch (Scene)
        {
            case GameScene.PreLoadingScene:                 Application.LoadLevel("PreLoadingScene");                 break;
            case GameScene.TeamCreateScene:                 Application.LoadLevel("TeamCreateScene");                 break;
            // Loading either menu clears the history, making it the root that later pushes build
            // on; every other load keeps the stack.
            case GameScene.MainMenuScene:                   SceneStack.Clear();Application.LoadLevel("MainMenuScene");                   break;
            case GameScene.SinglePlayMenuScene:             SceneStack.Clear(); Application.LoadLevel("SinglePlayMenuScene");             break;
            case GameScene.MatchDayLobby:                   Application.LoadLevel("MatchDayLobby");                    break;
            case GameScene.OtherTeamSelectScene:            Application.LoadLevel("OtherTeamSelectScene");            break;
            case GameScene.ShopScene:                       Application.LoadLevel("ShopScene");                       break;
            // Some scene values load levels under different names, such as TeamManagementScene
            // loading "TeamManagement" and LeagueHallOfFameScene loading "LeagueHistoryScene".
            case GameScene.TeamManagementScene:             Application.LoadLevel("TeamManagement");                  break;
            case GameScene.MyTeamLineUpScene:               Application.LoadLevel("MyTeamLineUpScene");               break;
            case GameScene.MyTeamPlayerCardMixScene:        Application.LoadLevel("MyTeamPlayerCardMixScene");        break;
            case GameScene.MyTeamPlayerCardEnchantScene:    Application.LoadLevel("MyTeamPlayerCardEnchantScene");    break;
            case GameScene.MyTeamItemManageScene:           Application.LoadLevel("MyTeamItemManageScene");           break;
            case GameScene.OptionScene:                     Application.LoadLevel("GameOptionScene");                 break;
            case GameScene.HelpScene:                       Application.LoadLevel("GameHelpScene");                   break;
            case GameScene.MissionScene:                    Application.LoadLevel("MissionScene");                    break;
            case GameScene.AchievementScene:                Application.LoadLevel("AchievementScene");                break;
            case GameScene.RankScene:                       Application.LoadLevel("RankScene");                       break;
            case GameScene.LeagueIntroScene:                Application.LoadLevel("LeagueIntroScene");                break;
            case GameScene.LeagueMainScene:                 Application.LoadLevel("LeagueMainScene");                 break;
            case GameScene.LeagueSettingScene:              Application.LoadLevel("LeagueSettingScene");              break;
            case GameScene.LeagueRankScene:                 Application.LoadLevel("LeagueRankScene");                 break;
            case GameScene.LeagueScheduleScene:             Application.LoadLevel("LeagueScheduleScene");             break;
            case GameScene.LeagueGongPointRankScene:        Application.LoadLevel("LeagueGongPointRankScene");        break;
            case GameScene.PostSeasonMatchInfoScene:        Application.LoadLevel("PostSeasonMatchInfoScene");        break;
            case GameScene.LeagueMatchResultScene:          Application.LoadLevel("LeagueMatchResultScene");          break;
            case GameScene.LeagueMatchRewardScene:          Application.LoadLevel("LeagueMatchRewardScene");          break;
            case GameScene.LeagueTargetScene:               Application.LoadLevel("LeagueTargetScene");               break;
            case GameScene.LeagueHallOfFameScene:           Application.LoadLevel("LeagueHistoryScene");              break;
            case GameScene.LeagueResultScene:               Application.LoadLevel("LeagueResultScene");               break;
            case GameScene.LeagueEndScene:                  Application.LoadLevel("LeagueEndScene");                  break;
            case GameScene.PostSeasonMatchResultScene:      Application.LoadLevel("PostSeasonMatchResultScene");      break;
            case GameScene.LeagueHiddenSelectScene:         Application.LoadLevel("LeagueHiddenSelectScene");         break;
            case GameScene.PostSeasonResultScene:           Application.LoadLevel("PostSeasonResultScene");           break;
            case GameScene.PlaySettingScene:                Application.LoadLevel("PlaySettingScene");                break;
            case GameScene.MailBoxScene:                    Application.LoadLevel("MailBoxScene");                    break;
            case GameScene.BattleMode_LobbyScene:           Application.LoadLevel("BattleModeLobbyScene");            break;
            case GameScene.BattleMode_ResultScene:          Application.LoadLevel("BattleModeResultScene");           break;
            case GameScene.BattleMode_CountrySelectScene:   Application.LoadLevel("BattleModeCountrySelectScene");    break;
            case GameScene.PostSeasonTreeScene:				Application.LoadLevel("PostSeasonTreeScene");			  break;
			case GameScene.LogoScene:                       Application.LoadLevel("LogoScene");                       break;
			case GameScene.MatchDay_ResultScene:			Application.LoadLevel("MatchDayResult");			      break;
			// A scene value with no case, such as None, loads no level, though the previous
			// manager has already been destroyed by then.
			case GameScene.LoadingScene:                    Application.LoadLevel("LoadingScene");                     break;
		}
	}
}
