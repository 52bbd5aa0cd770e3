/*
 * Runs the in-game pause menu, whose buttons lead to AI play, substitution, options or the main
 * menu. OnEnter pauses the game and stops the change music and crowd sounds; only OnClose unpauses
 * it.
 */
using UnityEngine;

public class HDLMainPopUp : MonoBehaviour
{
	void Awake () 
    {
        GameObject.Find("AIPlay_Btn").GetComponent<UIImageButton>().onClick = OnAIPlay;
        GameObject.Find("PlayerChange_Btn").GetComponent<UIImageButton>().onClick = OnPlayerChange;
        GameObject.Find("Option_Btn").GetComponent<UIImageButton>().onClick = OnOption;
        GameObject.Find("MainScene_Btn").GetComponent<UIImageButton>().onClick = OnMainScene;
        GameObject Back = GameObject.Find("MainMenuClose_Btn");
        Back.GetComponent<UIImageButton>().onClick = OnClose;
        Back.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;

        // The explanation label text depends on whether the game is in network battle mode.
        if (GlobalData.g_bNetworkBattleMode)
        {
            GameObject explain2 = GameObject.Find("MainMenuPopUp_Explain2");
            explain2.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060297);
        }
        else
        {
            GameObject explain2 = GameObject.Find("MainMenuPopUp_Explain2");
            explain2.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1019226);
        }
	}

    public void OnEnter()
    {
        HDLSceneManager Manager = (HDLSceneManager)GlobalData.GetGameManager();

        this.gameObject.SetActive(true);

        // The pause stays on through OnOption and OnPlayerChange, so the popups opened from there
        // decide when play resumes.
        Manager.m_pause = true;

        GlobalData.GetIngameSoundMgr().StopBGM(GAME_BGM.eGBGM_CHANGE);
        GlobalData.GetIngameSoundMgr().StopSound(GAME_SOUND.eGS_SPECTATOR_BALLOON1);
        GlobalData.GetIngameSoundMgr().StopSound(GAME_SOUND.eGS_SPECTATOR_BALLOON2);
    }

    public void OnExit()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hands control to the AI; in match-day mode it also clears the manual-play flag.
    /// </summary>
    void OnAIPlay(GameObject go)
    {
        HDLSceneManager Manager = (HDLSceneManager)GlobalData.GetGameManager();
        Manager.GoAIPlay();

        OnExit();

        if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)        
            Singlton<MatchDayManager>.I.m_HandPlay = false;
    }

    void OnOption(GameObject go)
    {
        HDLSceneManager Manager = (HDLSceneManager)GlobalData.GetGameManager();
        OnExit();

        Manager.m_MainUI.ShowPopUp(HDL_POPUP.OPTION);
    }

    void OnMainScene(GameObject go)
    {
        HDLSceneManager Manager = (HDLSceneManager)GlobalData.GetGameManager();
        Manager.GoMainmenu();
    }

    /// <summary>
    /// Hides this menu and opens the substitution popup through the main UI, leaving the game
    /// paused.
    /// </summary>
    void OnPlayerChange(GameObject go)
    {
        HDLSceneManager Manager = (HDLSceneManager)GlobalData.GetGameManager();

        OnExit();
        Manager.m_MainUI.ShowPopUp(HDL_POPUP.CHANGEPLAYER);
    }

    void OnClose(GameObject go)
    {
        HDLSceneManager Manager = (HDLSceneManager)GlobalData.GetGameManager();
        Manager.m_pause = false;

        OnExit();
    }
}
