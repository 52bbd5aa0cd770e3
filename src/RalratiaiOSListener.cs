/*
 * A persistent Unity component whose public methods act as callbacks for purchases, the online
 * account screen, app lifecycle changes and memory warnings, each passing the event on to global
 * managers. Purchase results go to the UI managers. Opening and closing the online account screen
 * are paired: the open call stores the login state, and the close call compares it with the
 * current state to choose what the active scene manager should do. Every close also schedules a
 * second logout check half a second later.
 */
using UnityEngine;

//***************************************************************************************************
//***************************************************************************************************
public class RalratiaiOSListener : MonoBehaviour
{
    [HideInInspector]
    bool isLiveLogined = false;
    
    //===================================================================================================
    // Use this for initialization
    //===================================================================================================
    void Start()
    {
        // Keeps this receiver alive across scene loads, so callbacks still reach it after the
        // scene changes.
        DontDestroyOnLoad(gameObject);
    }

    //===================================================================================================
    //===================================================================================================
    void Update()
    {

    }

    //===================================================================================================
    // 구매완료
    //===================================================================================================
    public void OnPurchasesComplete(string strItemID) 
    {
        
        // Passes the item ID unchanged to the global UI manager, which handles the successful
        // purchase.
        GlobalUIManager.Instance.onIphoneBillingSuccess(strItemID);
    }




    //===================================================================================================
    // 구매실패
    //===================================================================================================
    public void OnPurchasesError(string strError) 
    {
        // The loading indicator is hidden before the error code is parsed, so it is dismissed even
        // when parsing fails.
        GameUI.ActiveLoadingUI(false, string.Empty);

        // int.Parse throws FormatException on an empty or non-numeric string, which ends the
        // method at this point.
        int nError = int.Parse(strError);
        // Only codes 0 through 4 have cases; any other value matches none and the method simply
        // returns.
        switch (nError){
            // 0: 구매정보를 가져 오는데 실패하였습니다.
            case 0:
                break;
		
            // 1: 구매하기 실패 
            case 1:
                break;
            // 2: 결제 다운로드  실패 
            case 2:
                break;
            // 3: 구매정보 가져오기 실패 
            case 3:
                break;
            // 4: 초기화 실패 
            case 4:
                break;
		
        }
    }



    // -----------------------------------------------------------------------------
    public void GoExitRalratia(string strError)
    {
        // The error string is not read; any call quits the application.
        Application.Quit();
    }


    //------------------------------------------------------------------
    void OnApllicationQuit()
    {
        Debug.Log("[Unity] OnApllicationQuit");
    }


    //--------------------------------------------------------------------------------
    public void FullBanner1_Close(string CloseID) 
    {
        Debug.Log("RalratiaOSListener:FullBanner1_Close");
    }
	
    //-----------------------------------------------------------------
    public void OnRalratiaLiveOpen()
    {
        // Snapshot of the login state when the online account screen opens. OnRalratiaLiveClose
        // compares against it to tell a fresh sign-in from no change.
        isLiveLogined = (UnityToApp.isRalratiaLiveLogined() == 1) ? true : false;
    }
    
    //----------------------------------------------------------------------------------------------
    public void OnRalratiaLiveClose()
    {
        //-로그인 상태에서 비회원 상태로 변경된 경우
        if( UnityToApp.isRalratiaLiveLogined() == 0 && GlobalData.GetLevelManager().m_GameDataStorage.ReadCertificationData() == false )
        {
            // Runs when the native side reports no login and no certification data is stored; the
            // response depends on which scene manager is active, and any other manager type gets
            // nothing here.
            MonoBehaviourExtend  m_GameMgr = GlobalData.GetGameManager();
            if( m_GameMgr != null )
            {
                if( m_GameMgr.GetClassType() == CLASS_TYPE.CT_SINGLEPLAYMENU_SCENE_MGR )
                {
                    GlobalData.GetLevelManager().ReportLogFile("SinglePlayMenuSceneManager OnRalratiaLiveClose liveLogined : 0 CertificationData : false" );                    
                    SinglePlayMenuSceneManager spmsm = m_GameMgr as SinglePlayMenuSceneManager;

                    // Closes the current popup first, so the logout notice does not open on top of
                    // it.
                    GamePopupUI.ClosePopup(true, false);
                    
                    // The notice's confirm callback is the menu manager's OnClickGoLogo.
                    CPopupInfo_Ok okPopupInfo = new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220754), true, spmsm.OnClickGoLogo, null);
                    // This key lets CheckRalratiaLiveLogout see that the notice is already open and
                    // not stack a second one.
                    okPopupInfo.SetPopupIdentifyKey( E_COMMON_POPUP_IDENTIFY.eCPI_RALRATIA_LOGOUT);
                    GamePopupUI.OpenPopup_Ok( okPopupInfo );
                }
                else if( m_GameMgr.GetClassType() == CLASS_TYPE.CT_LOGO_SCENE_MGR )
                {
                    LogoSceneManager lsm = m_GameMgr as LogoSceneManager;
                    // Invoke finds IOSOpenRalratiaLive by name and calls it 1.5 seconds later, so
                    // renaming that method stops this call.
                    lsm.Invoke("IOSOpenRalratiaLive", 1.5f);
                }
            }
        }
        else if( isLiveLogined == false && UnityToApp.isRalratiaLiveLogined() == 0 && UnityToApp.getRalratiaLiveID().Length > 3 )
        {
            //-nothing at all happens here if in this case
        }
        else if( isLiveLogined == false && UnityToApp.isRalratiaLiveLogined() == 1 )
        {
            // Reached only when both earlier branches fail: the snapshot was logged out and the
            // native side now reports 1. The middle branch covers a snapshot of logged out, a
            // current value of 0, stored certification data and an ID longer than 3 characters,
            // and it does nothing.
            MonoBehaviourExtend m_GameMgr = GlobalData.GetGameManager();
            if( m_GameMgr != null )
            {
                if( m_GameMgr.GetClassType() == CLASS_TYPE.CT_SINGLEPLAYMENU_SCENE_MGR )
                {
                    SinglePlayMenuSceneManager spmsm = m_GameMgr as SinglePlayMenuSceneManager;
                    // Asks the menu manager to update the account after the fresh sign-in.
                    if( spmsm != null )
                        spmsm._REQ_RALRATIAACCOUNT_UPDATE();
                }
                else if( m_GameMgr.GetClassType() == CLASS_TYPE.CT_LOGO_SCENE_MGR )
                {
                    LogoSceneManager lsm = m_GameMgr as LogoSceneManager;
                    if( lsm != null )
                    {
                        // If the new native ID differs from the stored ID, the mismatch is only
                        // written to the log file; the login request below is scheduled either
                        // way.
                        if( UnityToApp.getRalratiaLiveID() != GlobalData.GetLevelManager().m_GameDataStorage.m_RalratiaID )
                        {
                            string msg = string.Format("DeleteLeagueData LogoSceneManager.RalratiaLiveOnEvent(LIVE_PHONEBOOK_PROCESS_END) UnityToApp.getRalratiaLiveID() : {0}, LEVEL_MANAGER.m_GameDataStorage.m_RalratiaID : {1}", 
                                                       UnityToApp.getRalratiaLiveID(), 
                                                       GlobalData.GetLevelManager().m_GameDataStorage.m_RalratiaID );
                          
                            GlobalData.GetLevelManager().ReportLogFile( msg );
                        }
            
                        // Calls _REQ_LOGIN by name after 1.5 seconds, whether or not the IDs
                        // matched.
                        lsm.Invoke("_REQ_LOGIN", 1.5f);
                    }
                }
            }            
        }
        
        // Runs after every branch, including the empty middle one, so the state is always read
        // again half a second later.
        Invoke("CheckRalratiaLiveLogout", 0.5f);
    }

    
    //--------------------------------------------------------------------
    public void CheckRalratiaLiveLogout()
    {
        // Uses the same logged-out test as the first branch of OnRalratiaLiveClose, but reads the
        // state as it is now.
        if( UnityToApp.isRalratiaLiveLogined() == 0 && GlobalData.GetLevelManager().m_GameDataStorage.ReadCertificationData() == false )
        {
            MonoBehaviourExtend  m_GameMgr = GlobalData.GetGameManager();
            
            // Acts only on the single-play menu, and only if the open popup is not already the
            // logout notice. For example, if OnRalratiaLiveClose opened the notice 0.5 seconds
            // earlier, this check sees its key and does nothing.
            if( m_GameMgr != null && m_GameMgr.GetClassType() == CLASS_TYPE.CT_SINGLEPLAYMENU_SCENE_MGR &&
                GamePopupUI.GetOpenPopupIdentifyKey() != E_COMMON_POPUP_IDENTIFY.eCPI_RALRATIA_LOGOUT )
            {
                GlobalData.GetLevelManager().ReportLogFile("SinglePlayMenuSceneManager CheckRalratiaLiveLogout(iOS) - liveLogined : 0 CertificationData : false" );
                SinglePlayMenuSceneManager spmsm = m_GameMgr as SinglePlayMenuSceneManager;

                GamePopupUI.ClosePopup(true, false);
                
                GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220754), true, spmsm.OnClickGoLogo, null ));
            }
        }
        
    }

    
    //------------------------------------------------------------------
    public void OnGameEnterForeGround()
    {
        // The null check covers both calls. The game resumes first, and local push notifications
        // are set up after it.
        if ((GlobalData.GetLevelManager() != null))
        {
            GlobalData.GetLevelManager().GameResumeFunc();
        
            GlobalData.GetLevelManager().SetUpLocalPush();
        }
    }


    

    //------------------------------------------------------------------
    public void OnGameEnterBackGround()
    {
    }
    
    
    
    
    
    //-------------------------------------------------------------
    public void ForceReconnect()
    {
        // Forces the level manager to disconnect.
        GlobalData.GetLevelManager().DisconnectForce();
    }
    
    
    //------------------------------------------------------------------
    /// <summary>
    /// ios devices before exit due to OverMemory
    /// </summary>
    public void OnBeforeExitOverMemory()
    {
        // Only sets the static over-memory flag; nothing else happens here.
        GlobalData.g_b_iOS_OverMemory = true;
    }
    
    
}
