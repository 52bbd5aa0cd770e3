/*
 * Runs the timed chance-play popup shown during the text broadcast. Awake finds the popup's labels
 * and buttons by name and wires the buttons. OnEnter shows the popup, clears the scene's on flag,
 * fills the title and text from the common string table according to network battle mode and which
 * side is attacking, and starts a timer. Update closes the popup through OnExit once the timer
 * passes 10 seconds, the same path the cancel button takes. The OK button either hands control to
 * the scene manager or, in network battle mode with too few points, offers a gold charge whose
 * close reopens the popup.
 */
using UnityEngine;
using System;

public class ChancePlayPopUp : MonoBehaviour {

    private GameObject m_InterventionPopup_Title;
    private GameObject m_InterventionPopup_Desc;
	/// <summary>
	/// Created in Awake, so any value assigned in the inspector is replaced.
	/// </summary>
	public CustomTimer m_ChancePlayAlarmPopupTimer;
	private TextBroadCastSceneManager m_Manager;

    public void SetSceneManager(TextBroadCastSceneManager manager)
    {
        this.m_Manager = manager;
    }

    private void Awake()
    {
        m_ChancePlayAlarmPopupTimer = new CustomTimer();

        m_InterventionPopup_Title = GameObject.Find("InterventionPopUp_Title");
        m_InterventionPopup_Desc = GameObject.Find("InterventionPopUp_Text");

        GameObject OkButton = GameObject.Find("InterventionOkButton");
        OkButton.GetComponent<UIImageButton>().onClick = OnChancePlayOKButton;
        GameObject CancelButton = GameObject.Find("InterventionCancelButton");
        CancelButton.GetComponent<UIImageButton>().onClick = OnChancePlayCancelButton;
        CancelButton.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
    }

	public void OnEnter()
	{
		gameObject.SetActive(true);
		// With m_On false, PlayTweenManager.Update calls m_Manager.SetOn once no tweens are queued
		// or playing.
		m_Manager.m_On = false;
		
		// 비밀작전 알람 팝업 시작
		m_ChancePlayAlarmPopupTimer.Active = true;
		// Restarting from zero means that reopening through onClosePayment gives a fresh 10
		// seconds.
		m_ChancePlayAlarmPopupTimer.Time = 0.0f;
		BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        if (GlobalData.g_bNetworkBattleMode)
        {
            if (m_Manager.m_SimulationManager.IsMyTeamAttack())
            {
                m_InterventionPopup_Title.GetComponent<UILabel>().text = tbl.GetString(220919);
                string szInning = null;
                // The inning line uses string 220868 when the inning type equals EAttackFirst and
                // 220869 otherwise, and both are formatted with the inning number.
                if ((int)m_Manager.m_SimulationManager.m_InningType == CDefinitionIndex.EAttackFirst)
                    szInning = string.Format(tbl.GetString(220868), m_Manager.m_SimulationManager.m_Inning);
                else
                    szInning = string.Format(tbl.GetString(220869), m_Manager.m_SimulationManager.m_Inning);
                // The text joins the inning line, the player's current points and
                // GlobalData.g_BattleNextEnterPoint; the whole string goes through
                // Utility.GetLinePeedText before display.
                szInning = szInning + "^&^&" + tbl.GetString(220872) + GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint.ToString() + " " +
                    tbl.GetString(220873) + GlobalData.g_BattleNextEnterPoint +
                    "^&^&" + tbl.GetString(220425);

                m_InterventionPopup_Desc.GetComponent<UILabel>().text = Utility.GetLinePeedText(szInning);
                GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_CHANCE);
            }
            else
            {
                // The text matches the attacking branch; only the title string and the sound
                // differ.
                m_InterventionPopup_Title.GetComponent<UILabel>().text = tbl.GetString(220920);
                string szInning = null;
                if ((int)m_Manager.m_SimulationManager.m_InningType == CDefinitionIndex.EAttackFirst)
                    szInning = string.Format(tbl.GetString(220868), m_Manager.m_SimulationManager.m_Inning);
                else
                    szInning = string.Format(tbl.GetString(220869), m_Manager.m_SimulationManager.m_Inning);
                szInning = szInning + "^&^&" + tbl.GetString(220872) + GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint.ToString() + " " +
                    tbl.GetString(220873) + GlobalData.g_BattleNextEnterPoint +
                    "^&^&" + tbl.GetString(220425);

                m_InterventionPopup_Desc.GetComponent<UILabel>().text = Utility.GetLinePeedText(szInning);
                GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_DANGER);
            }
        }
        else
        {
            // Outside network battle mode, the title and text are fixed table strings chosen only
            // by which side is attacking.
            if (m_Manager.m_SimulationManager.IsMyTeamAttack())
            {
                m_InterventionPopup_Title.GetComponent<UILabel>().text = tbl.GetString(220522);
                m_InterventionPopup_Desc.GetComponent<UILabel>().text = tbl.GetString(220524);
                GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_CHANCE);
            }
            else
            {
                m_InterventionPopup_Title.GetComponent<UILabel>().text = tbl.GetString(220523);
                m_InterventionPopup_Desc.GetComponent<UILabel>().text = tbl.GetString(220525);
                GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_DANGER);
            }
        }
	}
	
	public void OnExit()
	{
		m_ChancePlayAlarmPopupTimer.Active = false;
        // OnExit sets this flag on every path that reaches it: cancel, timeout, and the OK button
        // outside network battle mode.
        m_Manager.m_ChancePlayInterventionCancel = true;
		gameObject.SetActive(false);
		m_Manager.m_SceneUI.GoPlay(true);
	}

    void Update()
    {
        // 비밀작전 알람 팝업 타이머 활성화
        if (m_ChancePlayAlarmPopupTimer.Active)
        {
            // smoothDeltaTime accumulates here, so the 10-second limit counts frame time only
            // while the timer is active.
            m_ChancePlayAlarmPopupTimer.Time += Time.smoothDeltaTime;

            // 10초 지나면 비밀작전 알림 창 없애기
            if (m_ChancePlayAlarmPopupTimer.Time > 10)
            {
                OnExit();
            }
        }
    }

    void OnChancePlayOKButton(GameObject go)
    {
        if (GlobalData.g_bNetworkBattleMode)
        {
            // Stopping the timer leaves the popup open with no timeout while the point check or
            // the enter request proceeds.
            m_ChancePlayAlarmPopupTimer.Active = false;
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint < GlobalData.g_BattleNextEnterPoint)
            {
                BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
                // needPoint shows the current points and the required points; for example, 30
                // points against a requirement of 50 takes this branch.
                string needPoint = tbl.GetString(220872) + GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint.ToString() + ", " + tbl.GetString(220873) + GlobalData.g_BattleNextEnterPoint.ToString();
                string szTitle = tbl.GetString(220905) + Environment.NewLine + Environment.NewLine + needPoint;
                // Only the OK choice has a handler, GoldChargePopupOpen; the cancel choice passes
                // null.
                GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(1015104),
                    szTitle,
                    false,
                    new UIImageButton.VoidDelegate(GoldChargePopupOpen),
                    null));
            }
            else
            {
                m_Manager.m_SceneManager._REQ_BATTLE_ENTER_GAME();
            }
        }
        else
        {
            // On시키면 비밀작전 끝났다고 알릴 시점 업데이트 방식
            OnExit();
            m_ChancePlayAlarmPopupTimer.Active = false;

            // 바로 비밀작전 시점으로 보내기
            m_Manager.m_SceneManager.TBCToPlay();
        }
	}    

    void GoldChargePopupOpen(GameObject go)
    {
        GlobalUIManager.Instance.OnChargeGold();
        // Registers onClosePayment, so closing the payment popup runs OnEnter again and rebuilds
        // the text with the updated point total.
        GlobalUIManager.Instance.m_PaymentPopUp.SetCloseEvent(onClosePayment);
    }
    void onClosePayment(GameObject go)
    {
        OnEnter();
    }
	
	void OnChancePlayCancelButton(GameObject go)
	{
		OnExit();
	}
}
