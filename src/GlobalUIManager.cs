/*
 * Acts as the global UI controller that persists across scenes and handles the purchase flow.
 * Instance finds or creates the GlobalUI prefab and returns this component; Awake builds the
 * GlobalUI helper, wires the payment popup and runs Init to locate s_NetManager. Scene changes and
 * the shortcut back button set up the top bar or close the topmost open layer. For purchases,
 * request packets go out through NETMANAGER, server replies come into OnReceiveServerMessage, and
 * bridge results come into the private on... handlers. m_nUID and m_strTID hold the current
 * purchase, and every packet method needs Init to have found NETMANAGER.
 */
using UnityEngine;

public class GlobalUIManager : MonoBehaviour
{
    /// <summary>
    /// Read once when the class is first initialized; every platform check in this class compares
    /// against this cached value rather than querying Application.platform again.
    /// </summary>
    static RuntimePlatform _platform = Application.platform;

    /// <summary>
    /// Nothing is cached: every access runs GameObject.Find by clone name, and it instantiates the
    /// prefab only when no clone exists. The returned component sits on the child "StaticUI Root",
    /// not on the clone's root object.
    /// </summary>
    public static GlobalUIManager Instance
    {
        get
        {
            GameObject obj = GameObject.Find("GlobalUI(Clone)");

            if(obj == null)
            {
                obj = Instantiate(Resources.Load("UI/MLB/GlobalUI/GlobalUI")) as GameObject;

                GameObject root = GameObject.Find("Anchor");
                // The new clone goes under the object named "Anchor"; if that object is missing,
                // root is null and this line throws.
                obj.transform.parent = root.transform;
                // Assigning transform.parent keeps the world scale, so the local scale is reset to
                // one to make the clone take on the anchor's scale.
                obj.transform.localScale = Vector3.one;

                return obj.transform.Find("StaticUI Root").GetComponent<GlobalUIManager>();                
            }
            else
            {
                return obj.transform.Find("StaticUI Root").GetComponent<GlobalUIManager>();
            }
        }
    }
    /// <summary>
    /// Created in Awake; every top bar, title and refresh call delegates to it, so none of them
    /// work before Awake has run.
    /// </summary>
    GlobalUI m_UI;

    /// <summary>
    /// Static, so the last title set is shared by every instance; SetPageTitle stores it before
    /// asking m_UI to refresh.
    /// </summary>
    public static string title;

    /// <summary>
    /// Set once Init has run, even if no NetManager object was found at that time, so later Init
    /// calls never retry the lookup.
    /// </summary>
    bool m_bInitialize = false;

    /// <summary>
    /// Assigned only in Init and only when an object named "NetManager" exists; every packet writer
    /// and OnReceiveServerMessage dereference it without a null check.
    /// </summary>
    s_NetManager NETMANAGER;

    //tutorial
    public static float m_fOrigTutoBtnZPos;

    //payment
    public int m_nUID = 0;
    uint[] m_PID = new uint[6];
    /// <summary>
    /// m_nUID and m_strTID are set together on a successful A_PAY_START reply,
    /// onIphoneBillingSuccess resets both, and an "error" consume result resets m_nUID.
    /// </summary>
    string m_strTID = string.Empty;
    /// <summary>
    /// Awake overwrites this field with the PaymentPopup found on the "PaymentGroup" object, so any
    /// value assigned in the inspector is replaced.
    /// </summary>
    public PaymentPopup m_PaymentPopUp = null;

    //first charge popup
    public GameObject m_FirstChargePopup = null;
    //ini
    void Awake()
    {
        m_UI = new GlobalUI();
        m_UI.Init();

        // An object named "PaymentGroup" must exist when Awake runs; otherwise GetComponent is
        // called on null and Awake throws before Init is reached.
        m_PaymentPopUp = GameObject.Find("PaymentGroup").GetComponent<PaymentPopup>();
        m_PaymentPopUp.Initialize(this);

        // Init is called last, and its guard lets outside callers call it again without repeating
        // the lookup.
        Init();
    }

	void Start()
    {

    }

    public void Init()
    {   
        // Repeated calls return here, so the NetManager lookup happens at most once per instance.
        if(m_bInitialize) return;

        //serverManager
        GameObject GAMEMANAGER = GameObject.Find("NetManager");
        if (GAMEMANAGER)
        {
            NETMANAGER = GAMEMANAGER.GetComponent<s_NetManager>();
        }

        m_bInitialize = true;
    }

    public void SetPageTitle(string str)
    {
        title = str;
        // The static title has to be written before the refresh so that the refresh picks up the
        // new text.
        m_UI.RefreshPageTitle();
    }

    //CustomTeam(Quick Team Change) LeagueRecord Show
    public void ShowLeagueRecord( bool show )
    {
        m_UI.m_LeagueRecordGroup.SetActive( show );
    }

    /// <summary>
    /// eType is used only when showing; hiding calls OnExit whatever type is passed.
    /// </summary>
    public void ShowTopbar(bool show, GLOBALUI_TYPE eType = GLOBALUI_TYPE.DEFAULT)
    {        
        if( show == true )
        {
            m_UI.OnEnter( eType );
        }
        else
        {
            m_UI.OnExit();
        }
    }

    public void MoveEventTopbar(bool bMove)
    {
        // Both tweens are reset before being toggled, so enabling them replays the move from its
        // start rather than resuming a partial run.
        m_UI.m_TopBarGroup_TL.GetComponent<TweenPosition>().Reset();
        m_UI.m_TopBarGroup_TR.GetComponent<TweenPosition>().Reset();

        if (bMove)
        {
            m_UI.m_TopBarGroup_TL.GetComponent<TweenPosition>().enabled = true;
            m_UI.m_TopBarGroup_TR.GetComponent<TweenPosition>().enabled = true;
        }
        else
        {
            m_UI.m_TopBarGroup_TL.GetComponent<TweenPosition>().enabled = false;
            m_UI.m_TopBarGroup_TR.GetComponent<TweenPosition>().enabled = false;
        }
    }

    private void SetUserBoast(string userName, BPlayerCardBaseInfo player, byte enchantCount, byte type)
    {
    }

    //uid: user player cardUID
    //enchantCount: enchant count
    //type: player(type param = 0), team(type param = 1)
    public void SetUserBoast(string userName, uint playerUID, byte enchantCount, byte type)
    {
        // Boasts are dropped silently before any scene is active and during preloading, and also
        // while a battle or league result manager is the active game manager.
        GameScene current = GlobalData.GetLevelManager().GetCurrentScene();
        if( current == GameScene.None || current == GameScene.PreLoadingScene )
        {
            return;
        }

        int eClass = GlobalData.GetGameManager().GetClassType();
        if( eClass == CLASS_TYPE.CT_BATTLEMODE_RESULT_SCENE_MGR 
           || eClass == CLASS_TYPE.CT_LEAGUE_MATCHRESULT_SCENE_MGR )
        {

            return;
        }

        BPlayerCardBaseInfo player = new BPlayerCardBaseInfo();

        player.initialize(playerUID);
        // The BPlayerCardBaseInfo argument picks the private overload, so this call does not
        // recurse into the public one.
        SetUserBoast(userName, player, enchantCount, type);

    }

    public void RefreshAll()
    {
        m_UI.RefreshAll();
    }

    public void RefreshPointAndCash()
    {
        m_UI.RefreshPointAndCash();
    }


    public void SceneChangeSetting()
    {
        //Set ScreenSleepOption(true)
        if (GlobalData.GetLevelManager().GetCurrentScene() != GameScene.LeagueMatchResultScene &&
            GlobalData.GetLevelManager().GetCurrentScene() != GameScene.PostSeasonMatchResultScene &&
            GlobalData.GetLevelManager().GetCurrentScene() != GameScene.BattleMode_ResultScene)
        {
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }

        // Any open popup is closed before the top bar is set up for the new scene.
        GamePopupUI.ClosePopup(true, true);

        // For example, LeagueIntroScene shows the top bar as LEAGUE_RECORD_HIDE, stops the event
        // tween and sets a string-table title. Any scene not listed shows the DEFAULT bar and
        // starts the event tween.
        switch (GlobalData.GetLevelManager().GetCurrentScene())
        {
            case GameScene.LeagueMainScene:
            case GameScene.SinglePlayMenuScene:
                ShowTopbar(true, GLOBALUI_TYPE.DEFAULT);
                MoveEventTopbar(false);
                break;
            case GameScene.LeagueIntroScene:
            case GameScene.LeagueSettingScene:
                ShowTopbar(true, GLOBALUI_TYPE.LEAGUE_RECORD_HIDE);
                MoveEventTopbar(false);
                SetPageTitle(BCommonStringTBL.GetStringG(1019356));
                break;
            case GameScene.BattleMode_LobbyScene:
                ShowTopbar(true, GLOBALUI_TYPE.BATTLEMODE);
                MoveEventTopbar(false);
                break;
            case GameScene.BattleMode_CountrySelectScene:
                ShowTopbar(true, GLOBALUI_TYPE.LEAGUE_RECORD_HIDE);
                MoveEventTopbar(false);
                break;
            default:
				ShowTopbar(true, GLOBALUI_TYPE.DEFAULT);
                MoveEventTopbar(true);
                break;
        }


		// The logo scene manager reference is cleared after every scene change, whichever branch
		// ran.
		GlobalData.GetLevelManager().SetLogoSceneManager(null);
    }

    public void OnCloseButton()
    {
        m_PaymentPopUp.OnClose();
    }

    public void OnChargeGold()
    {
        m_PaymentPopUp.OnEnter(false);
    }
 
    public void OnChargeCash()
    {
        // Purchase flags choose the route. With g_btFirstPurchase 0 the first-charge popup opens
        // with 999999. Otherwise a nonzero g_nMonthlyPurchase is passed on to the popup. Only when
        // neither applies does the payment popup open in cash mode. A successful E_PAY_RESULT sets
        // the flags to 1 and 0, so later calls go straight to the payment popup.
        if (GlobalData.g_btFirstPurchase == 0)//1보다 작을때
        {
            ActiveFirstChargeEventPopup(999999);
            // This runs even when ActiveFirstChargeEventPopup has just deactivated the popup
            // because SetChargeContents returned false.
            m_FirstChargePopup.GetComponent<FirstChargePopup>().ActiveChargePopupGroup();
        }
        else
        {
            if (GlobalData.g_nMonthlyPurchase != 0)
            {
                ActiveFirstChargeEventPopup(GlobalData.g_nMonthlyPurchase);
                m_FirstChargePopup.GetComponent<FirstChargePopup>().ActiveChargePopupGroup();
            }
            else
            {
                // On this branch Google billing setup starts only when getVersion returns 0, and
                // the payment popup opens whatever the version.
                if (UnityToApp.getVersion() == 0)
                {
                    GoogleStartBilling();
                }

                m_PaymentPopUp.OnEnter(true);
            }
        }
    }

    public bool IsPaymentPopupActive()
    {
        return m_PaymentPopUp.gameObject.activeSelf;
    }

    //iphone
    public void onIphoneBillingSuccess(string payload)
    {
        Debug.Log("onIphoneBillingSuccess");

        // The stored UID and TID are cleared before the payload is checked, so they end up empty
        // even when the payload is rejected.
        m_nUID = 0;
        m_strTID = string.Empty;

        // The payload must split into exactly two fields: the first is parsed as an int, and the
        // second is passed on as the receipt. "123|abc" sends R_APPSTORE_END with result 0,
        // payload 123 and receipt "abc". Any other field count is ignored, and a first field that
        // is not a number makes int.Parse throw.
        string[] split = payload.Split('|');
        if (split.Length == 2)
        {
            GameUI.ActiveLoadingUI(true, BCommonStringTBL.GetStringG(220797));
            _REQ_APPSTORE_END(0, int.Parse(split[0]), split[1]);
        }
    }

    private void onGameSKTBillingEvent(string _arg) 
	{
		// Only the exact string "onItemPurchaseComplete" counts as success, sending result 0 with
		// payload 100 and showing the loading UI. Any other string sends result 1 with payload 0
		// and hides the loading UI.
		switch (_arg) 
		{
			case "onItemPurchaseComplete" :
				GameUI.ActiveLoadingUI(true, BCommonStringTBL.GetStringG(220797));
				_REQ_PAY_END(0, 100);
				break;
			
			default :
				_REQ_PAY_END(1, 0);
				GameUI.ActiveLoadingUI(false, string.Empty);
				break;
		}
	}

    //android
    private void _NOTIFY_GOOGLE_CONSUME(string strTID)
    {
        // Every packet writer follows this pattern: SerializeStart with the protocol type,
        // optionally SetEncrpt, the fields in the order the server reads them, then SerializeEnd.
        // Reordering fields changes the packet layout.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GOOGLE_CONSUME);
        {
            NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
            NETMANAGER.Write.Serialize(strTID);
        }
        NETMANAGER.Write.SerializeEnd();
    }

    private void _REQ_GOOGLE_START(int nUID)
    {
        BCommonChargeTBL CommonChargeTBL = (BCommonChargeTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL);
        BCommonCharge CommonCharge = null;
        // An ID that is not in the common charge table ends the call before the loading UI appears
        // or anything is sent.
        if (CommonChargeTBL.FindFromTBL((uint)nUID, out CommonCharge) == false) return;

        GameUI.ActiveLoadingUI(true, string.Empty);
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GOOGLE_START);
        {
            NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
            NETMANAGER.Write.Serialize(nUID);
        }
        NETMANAGER.Write.SerializeEnd();
    }

    public void _REQ_PAY_START(int nUID)
    {
        // When getVersion returns 0 the whole request goes through R_GOOGLE_START instead, and
        // none of the device fields below are sent.
        if (UnityToApp.getVersion() == 0)
        {
            _REQ_GOOGLE_START(nUID);
            return;
        }

        BCommonChargeTBL CommonChargeTBL = (BCommonChargeTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL);
        BCommonCharge CommonCharge = null;
        if (CommonChargeTBL.FindFromTBL((uint)nUID, out CommonCharge) == false) return;

        GameUI.ActiveLoadingUI(true, string.Empty);
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PAY_START);
        {
            NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
            NETMANAGER.Write.Serialize(nUID);

            NETMANAGER.Write.Serialize(UnityToApp.getUDID()); //iphone(ifa) 
            NETMANAGER.Write.Serialize(UnityToApp.getUUID()); //android(android.id) iphone(idfv) 
            NETMANAGER.Write.Serialize(UnityToApp.getPhoneNumber()); //android 
            
            string strPhoneModel = SystemInfo.deviceModel;
            // The device model is cut to at most 15 characters; a 20-character model sends only
            // its first 15.
            if(15 < strPhoneModel.Length)
            {
                strPhoneModel = strPhoneModel.Substring(0, 15);
            }
            NETMANAGER.Write.Serialize(strPhoneModel); //device

            string strVersion = UnityToApp.getVersionName();
            // The version name is cut to at most 5 characters, so "1.10.25" is sent as "1.10.".
            if(5 < strVersion.Length)
            {
                strVersion = strVersion.Substring(0, 5);
            }
            NETMANAGER.Write.Serialize(strVersion); //android(versionCode) iphone(version) 
        }
        NETMANAGER.Write.SerializeEnd();
    }
    
    /// <summary>
    /// Sent with result 0 and payload 100 on purchase success, or result 1 and payload 0 on
    /// failure, by onGameSKTBillingEvent.
    /// </summary>
    public void _REQ_PAY_END(byte btResult, int nPayload)
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PAY_END);
        {
            NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
            NETMANAGER.Write.Serialize(btResult);
            NETMANAGER.Write.Serialize(nPayload);
        }
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// The field order differs from R_PAY_START: the phone number comes before the two device IDs.
    /// The signature and original JSON arrive already URL-escaped by
    /// onGoogleBillingPurchaseSuccess.
    /// </summary>
    public void _REQ_GOOGLE_END(string strPID, string strTID, string strSingature, string strOriginalJson, string strOrderID)
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GOOGLE_END);
        {
            NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
            NETMANAGER.Write.Serialize(strPID);
            NETMANAGER.Write.Serialize(strTID);
            NETMANAGER.Write.Serialize(strSingature);
            NETMANAGER.Write.Serialize(strOriginalJson);
            NETMANAGER.Write.Serialize(strOrderID);
            NETMANAGER.Write.Serialize(UnityToApp.getPhoneNumber()); //android 
            NETMANAGER.Write.Serialize(UnityToApp.getUDID()); //iphone(ifa) 
            NETMANAGER.Write.Serialize(UnityToApp.getUUID()); //android(android.id) iphone(idfv) 
            
            string strPhoneModel = SystemInfo.deviceModel;
            if (15 < strPhoneModel.Length)
            {
                strPhoneModel = strPhoneModel.Substring(0, 15);
            }
            NETMANAGER.Write.Serialize(strPhoneModel); //device

            string strVersion = UnityToApp.getVersionName();
            if(5 < strVersion.Length)
            {
                strVersion = strVersion.Substring(0, 5);
            }
            NETMANAGER.Write.Serialize(strVersion); //android(versionCode) iphone(version) 
        }
        NETMANAGER.Write.SerializeEnd();
    }

    public void _REQ_APPSTORE_END(byte btResult, int nPayload, string Receipt)
    {
        // Unlike the other writers this one calls no SetEncrpt, and the receipt goes through
        // SerializeA instead of Serialize.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_APPSTORE_END);
        {
            NETMANAGER.Write.Serialize(btResult);
            NETMANAGER.Write.Serialize(nPayload);
            NETMANAGER.Write.SerializeA(Receipt);
        }
        NETMANAGER.Write.SerializeEnd();
    }


    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        // Each case reads its fields in the fixed order the server writes them before acting on
        // any of them. Protocol types not listed here are ignored without reading.
        switch (pType)
        {
            case PROTOCAL_TYPE.A_GOOGLE_START:
                {
                    int nUID = NETMANAGER.Read.ReadInt32();
                    byte btReturn = NETMANAGER.Read.ReadByte();
                    string strTID = NETMANAGER.Read.ReadString();
                    GlobalData.GetLevelManager().LogFile("A_GOOGLE_START btReturn:" + btReturn + " strTID:" + strTID);
                    if (btReturn == 0)
                    {
                        BCommonChargeTBL CommonChargeTBL = (BCommonChargeTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL);
                        BCommonCharge CommonCharge = null;
                        // If the UID is not in the charge table, handling of this reply stops here
                        // and no purchase is requested.
                        if (CommonChargeTBL.FindFromTBL((uint)nUID, out CommonCharge) == false) break;
                        // Only charge type 0 starts a purchase through the bridge; type 1 is
                        // accepted but does nothing here.
                        switch (CommonCharge.m_Type)
                        {
                            case 0:
                                {
                                    GlobalData.GetLevelManager().SetNetResumr(false);                                    
                                    requestPurchase(this.gameObject, CommonCharge.m_PID, CommonCharge.m_ProductName, strTID, CommonCharge.m_UID.ToString());      
                                }
                                break;
                            case 1:
                                break;
                        }
                    }
                    else
                    {
                        GameUI.ActiveLoadingUI(false, string.Empty);
                        // Any nonzero start result hides the loading UI and shows the same error
                        // popup used for failed pay results.
                        GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220799), false));
                    }
                }
                break;
            case PROTOCAL_TYPE.A_GOOGLE_END:
                {
                    byte btReturn = NETMANAGER.Read.ReadByte();
                    GlobalData.GetLevelManager().LogFile("A_GOOGLE_END btReturn:" + btReturn);
                    // Results 0 and 99 leave the loading UI as it is. Result 3 first asks Google
                    // billing to consume the purchase, and every other result only hides the
                    // loading UI.
                    if (btReturn == 0 || btReturn == 99)
                    {
                    }
                    else
                    {
                        if (btReturn == 3) GoogleConsumePurchase();
                        GameUI.ActiveLoadingUI(false, string.Empty);
                    }
                }
                break;
            case PROTOCAL_TYPE.A_PAY_START:
                {
                    int nUID = NETMANAGER.Read.ReadInt32();
                    byte btReturn = NETMANAGER.Read.ReadByte();
                    string strTID = NETMANAGER.Read.ReadString();
                    if (btReturn == 0)
                    {
                        BCommonChargeTBL CommonChargeTBL = (BCommonChargeTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL);
                        BCommonCharge CommonCharge = null;
                        if (CommonChargeTBL.FindFromTBL((uint)nUID, out CommonCharge) == false) break;

                        // The UID and TID are kept only after the server accepted the start and
                        // the UID was found in the charge table.
                        m_nUID = nUID;
                        m_strTID = strTID;

                        switch (CommonCharge.m_Type)
                        {
                            case 0:
                                {
                                    // On iPhone nothing is requested here; on every other platform
                                    // the stored TID goes to the bridge with the product data.
                                    if(_platform == RuntimePlatform.IPhonePlayer)
                                    {
                                    }
                                    else
                                    {
                                        GlobalData.GetLevelManager().SetNetResumr(false);
                                        requestPurchase(gameObject, CommonCharge.m_PID, CommonCharge.m_ProductName, m_strTID, CommonCharge.m_UID.ToString());
                                    }
                                }
                                break;
                            case 1:
                                break;
                        }
                    }
                    else
                    {
                        GameUI.ActiveLoadingUI(false, string.Empty);
                        GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220799), false));
                    }
                }
                break;
            case PROTOCAL_TYPE.A_PAY_END:
                {
                    byte btReturn = NETMANAGER.Read.ReadByte();
                    byte btReadable = NETMANAGER.Read.ReadByte();
                    // The loading UI stays up only when both bytes are 0; any nonzero byte hides
                    // it.
                    if (btReturn == 0 && btReadable == 0)
                    {
                    }
                    else
                    {
                        GameUI.ActiveLoadingUI(false, string.Empty);
                    }
                }
                break;
            case PROTOCAL_TYPE.A_APPSTORE_END:
                {
                    byte btReturn = NETMANAGER.Read.ReadByte();
                    byte btReadable = NETMANAGER.Read.ReadByte();
                    if (btReturn == 0 && btReadable == 0)
                    {
                    }
                    else
                    {
                        GameUI.ActiveLoadingUI(false, string.Empty);
                    }
                }
                break;
            // Results 0 and 99 both consume the Google purchase when getVersion returns 0, but
            // only 0 credits cash, refreshes, shows the success popup, sends tracking events and
            // resets the purchase flags. Any other result shows the error popup. The loading UI is
            // hidden in every case.
            case PROTOCAL_TYPE.E_PAY_RESULT:
                {
                    byte btResult = NETMANAGER.Read.ReadByte();
                    int nCash = NETMANAGER.Read.ReadInt32();
                    int nCashAmount = NETMANAGER.Read.ReadInt32();
                    string strProductID = NETMANAGER.Read.ReadString();
                    GameUI.ActiveLoadingUI(false, string.Empty);

                    if (btResult == 0 || btResult == 99)
                    {

                        if (UnityToApp.getVersion() == 0)
                            GoogleConsumePurchase();

                        if (btResult == 0)
                        {
                            // nCash is passed as read; E_CHARGE_RESULT calls the same method with
                            // a negated value.
                            GlobalData.GetLevelManager().UpdateGameCash(nCash);
                            RefreshPointAndCash();
                            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), string.Format(BCommonStringTBL.GetStringG(220800), nCash), false));
							if(UnityToApp.getVersion() == 0)
							{
								// Tracking events are sent only when getVersion returns 0, each
								// carrying the product ID and nCashAmount.
								Partytrack.sendPayment(strProductID, 1, "USD", nCashAmount);
								FacebookAgent.FacebookEvent( E_FACEBOOK_EVENT.eFBE_PURCHASED, "STAR", strProductID, nCashAmount );
								MobileAppTrackerAgent.MATEvent( E_MAT_EVENT.eMAT_PURCHASE, strProductID, nCashAmount );
								AdXTracking.SendAdXEvent( "STAR", strProductID, nCashAmount.ToString() );
							}

                            // These assignments steer later OnChargeCash calls past both
                            // first-charge popup branches.
                            GlobalData.g_nMonthlyPurchase = 0;
                            GlobalData.g_btFirstPurchase = 1;

                            // A first-charge popup still open after a successful purchase is
                            // closed.
                            if (m_FirstChargePopup != null && m_FirstChargePopup.activeSelf)
                            {
                                m_FirstChargePopup.GetComponent<FirstChargePopup>().OnExit(null);
                            }
                        }
                    }
                    else
                    {
                        GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220799), false));
                    }
                }
                break;
            case PROTOCAL_TYPE.E_CHARGE_RESULT:
                {
                    int nCash = NETMANAGER.Read.ReadInt32();
                    int nPoint = NETMANAGER.Read.ReadInt32();

                    // The cash value is passed negated and the point value as read: nCash 100 and
                    // nPoint 5000 give UpdateGameCash(-100) and UpdateGamePoint(5000).
                    GlobalData.GetLevelManager().UpdateGameCash(-(nCash));
                    GlobalData.GetLevelManager().UpdateGamePoint(nPoint);
                    RefreshPointAndCash();
                    GameUI.ActiveLoadingUI(false, string.Empty);
                                        
                    string strMsg = string.Format(BCommonStringTBL.GetStringG(1019231), nPoint);
                    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220801), strMsg, false));
                }
                break;
        }
    }

    void Update()
    {
        
    }

    public void GoogleStartBilling()
    {
        // Each Google billing helper acts only on Android and calls SetNetResumr(false) before
        // calling the bridge; on other platforms it does nothing.
        if (_platform == RuntimePlatform.Android)
        {
            GlobalData.GetLevelManager().SetNetResumr(false);
            UnityToApp.GoogleStartBilling();
        }
    }

    private void GoogleLoadInventory()
    {
        if (_platform == RuntimePlatform.Android)
        {
            GlobalData.GetLevelManager().SetNetResumr(false);
            UnityToApp.GoogleLoadInventory();
        }
    }

    private void GoogleConsumePurchase()
    {
        Debug.Log("GoogleConsumePurchase");
        if (_platform == RuntimePlatform.Android)
        {
            GlobalData.GetLevelManager().SetNetResumr(false);
            UnityToApp.GoogleConsumePurchase();
        }
    }

    //from Bridge
    private void onGoogleBillingStartResult(string arg)
    {
        // Only the exact string "success" goes on to load the inventory; any other result ends the
        // chain here.
        if (arg == "success")
            GoogleLoadInventory();
    }

    private void onGoogleBillingLoadInventoryResult(string arg)
    {
        // "failure" and an empty string are ignored. Any other result is read as "PID|TID" and
        // must have at least two fields, or indexing throws.
        if (arg == "failure")
        {
        }
        else if (arg == string.Empty)
        {
        }
        else
        {
            string[] strArray = arg.Split('|');
            string strPID = strArray[0];
            string strTID = strArray[1];

            BCommonChargeTBL CommonChargeTBL = (BCommonChargeTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL);
            BCommonCharge CommonCharge = null;
            // The PID is matched against the table for the current getVersion value; if it is not
            // found, nothing is requested.
            if (CommonChargeTBL.FindPID(UnityToApp.getVersion(), strPID, out CommonCharge) == false) return;

            // The purchase is requested again with the TID reported by the bridge rather than a
            // TID issued by the server.
            requestPurchase(this.gameObject, CommonCharge.m_PID, CommonCharge.m_ProductName, strTID, CommonCharge.m_UID.ToString());
        }
    }

    private void onGoogleBillingPurchaseSuccess(string arg)
    {
        string[] strArray = arg.Split('|');
        // Exactly five fields are expected: product ID, TID, signature, original JSON and order
        // ID.
        if (strArray.Length == 5)
        {
            string strPID = strArray[0];
            string strTID = strArray[1];
            string strSignature = strArray[2];
            string strOriginalJson = strArray[3];
            string strOrderID = strArray[4];
            GameUI.ActiveLoadingUI(true, string.Empty);
            GlobalData.GetLevelManager().LogFile("_REQ_GOOGLE_END pid:" + strPID + ", tid:" + strTID);
            // The connection is forced down before R_GOOGLE_END is written.
            NETMANAGER.DisconnectForce();
            _REQ_GOOGLE_END(strPID, strTID, GoogleVerifyString(strSignature), GoogleVerifyString(strOriginalJson), strOrderID);
        }
        else
        {
            // A payload without exactly five fields sends nothing and still shows the loading UI.
            GameUI.ActiveLoadingUI(true, string.Empty);
        }
    }

    private void onGoogleBillingPurchaseFailed(string arg)
    {
        GameUI.ActiveLoadingUI(false, string.Empty);
    }

    private string GoogleVerifyString(string arg0)
    {
        string strReturn = WWW.EscapeURL(arg0);
        return strReturn;
    }

    private void onGoogleBillingConsumeResult(string arg)
    {
        // "error" clears m_nUID; any other result is taken as the transaction ID and reported with
        // N_GOOGLE_CONSUME.
        if (arg == "error")
        {
            m_nUID = 0;
        }
        else
        {
            _NOTIFY_GOOGLE_CONSUME(arg);
        }
    }

    //send to Bridge
    private void requestPurchase(GameObject listener, string pID, string pName, string pTID, string pBPInfo)
    {
        // The listener's name goes to the bridge. Off Android the loading UI is hidden and only a
        // warning is logged.
        if (_platform == RuntimePlatform.Android)
        {
            GlobalData.GetLevelManager().SetNetResumr(false);
            UnityToApp.requestPurchase(listener.name, pID, pName, pTID, pBPInfo);
        }
        else
        {
            GameUI.ActiveLoadingUI(false, string.Empty);
            Debug.LogWarning("Unable Payment From Unity Editor!!!");
        }
    }

    public void BackButton_Public(bool bAndroid)
    {
        onBackButton(bAndroid);
    }

    //Tutorial
    public static void EnableTutorialBtn(bool bEnable)
    {
        GameObject obj = GameObject.Find("Shortcut_TutorialButton");
        if(obj)
        {
            obj.GetComponent<UIButton>().isEnabled = !bEnable;
            obj.GetComponent<UIButton>().isEnabled = bEnable;
        }
    }

    //Back button
    private void ProcessShortcutChangeScene()
    {
        // Only OptionScene does anything here: the game config is written whenever the back chain
        // reaches this point in that scene.
        GameScene scene = GlobalData.GetLevelManager().GetCurrentScene();

        switch (scene)
        {
            case GameScene.OptionScene:
                {
                    GlobalData.GetLevelManager().m_GameDataStorage.WriteGameConfigData();
                }
                break;
        }
    }

    private void onBackButton()
    {
        onBackButton(false);
    }

    public void onBackButton_And()
    {
        onBackButton(true);
    }


    //Shorcut BackButton
    private void onBackButton(bool bAndroid)
    {
        // Checks run in a fixed priority so each press handles only the topmost layer. Presses are
        // ignored with no game manager, in the logo scene or while loading. Otherwise the press
        // closes the first of the tutorial, a popup, the help popup, the payment popup, a one-time
        // popup or the record popup, in that order. For example, with a popup open over the
        // payment popup, one press closes the popup and the next closes the payment popup.
        Debug.LogWarning("Shortcut onBackButton PopScene : " + GlobalData.GetLevelManager().GetCurrentScene());
        
        //Shortcut can't active before stored local data
        if(GlobalData.GetGameManager() == null)
        {
            return;
        }
        
        if( GlobalData.GetGameManager().GetClassType() == CLASS_TYPE.CT_LOGO_SCENE_MGR )
        {
            return;
        }

        if ( GameUI.IsActive_LoadingUI() )
        {
            return;
        }

        if (GlobalData.GetTutorialManager().IsOnTutorial())
        {
            GlobalData.GetTutorialManager().DeactiveTutorial(null);
            return;
        }

        if (GamePopupUI.IsOpenPopup())
        {
            GamePopupUI.ClosePopup(false, true);
            return;
        }

        if (GlobalData.GetTutorialManager().IsOnHelpPopup())
        {
            GlobalData.GetTutorialManager().DeactiveHelpMenuPopup(null);
            return;
        }

        if (IsPaymentPopupActive())
        {
            OnCloseButton();
            return;
        }

        if( Singlton<OneTimePopUpManager>.I.OnBackBtn() )
        {
            return;
        }

        if( m_UI.m_RecordPopUp != null && m_UI.m_RecordPopUp.gameObject.activeSelf)
        {
            m_UI.m_RecordPopUp.OnExit();
            return;
        }

        // In the two result scenes the game manager alone handles the press, and no scene is
        // popped.
        if (GlobalData.GetGameManager().GetClassType() == CLASS_TYPE.CT_BATTLEMODE_RESULT_SCENE_MGR || 
            GlobalData.GetGameManager().GetClassType() == CLASS_TYPE.CT_LEAGUE_MATCHRESULT_SCENE_MGR)
        {
            GlobalData.GetGameManager().OnBackButton();
            return;
        }

        // bPass decides whether the scene stack is popped at the end of the chain.
        bool bPass = true;

        switch (GlobalData.GetLevelManager().GetCurrentScene())
        {
            case GameScene.TeamCreateScene:
                // In TeamCreateScene the scene is never popped; when the manager's OnBackButton
                // returns true, an exit confirmation opens instead.
                if(GlobalData.GetGameManager().OnBackButton())
                {
                    GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220410), false, onGameExit));    
                }

                bPass = false;
                break;
            case GameScene.SinglePlayMenuScene:
            case GameScene.PreLoadingScene:
                {
                    GameObject popup = GameObject.Find("DayCheckPopup(Clone)");
                    // In these scenes an active daily check popup is closed first, and then the
                    // exit confirmation opens in the same press.
                    if (popup != null && popup.activeSelf)
                    {
                        popup.GetComponent<DayCheckPopup>().OnClose();
                    }

                    GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220410), false, onGameExit));
                    bPass = false;
                }
                break;
            default:
                // For every other scene the game manager decides whether popping is allowed.
                bPass = GlobalData.GetGameManager().OnBackButton();
                break;
        }

        //Shortcut Setting
        ProcessShortcutChangeScene();

        // ProcessShortcutChangeScene above runs whenever the chain gets this far, even when bPass
        // is false.
        if (bPass)
        {
            // bAndroid is forwarded unchanged, so the Android entry point passes true and the
            // private no-argument overload passes false.
            GlobalData.GetLevelManager().PopScene(false, bAndroid);
        }
    }


    private void onProgressButton()
    {
        GlobalData.GetGameManager().OnProgressButton();
    }

    private void onGameExit(GameObject go)
    {
        // Runs when the exit confirmation opened from the back button is accepted.
        GlobalData.GetLevelManager().OnBack(null);
    }

    public void ActiveFirstChargeEventPopup(int YearAndMonth)
    {
        // The popup is created only once, on first use, and reused afterwards. It is parented
        // under this object with its scale reset, the same way Instance places the global UI
        // clone.
        if (m_FirstChargePopup == null)
        {
            m_FirstChargePopup = Instantiate(Resources.Load("UI/MLB/GlobalUI/FirstChargePopup")) as GameObject;
            m_FirstChargePopup.GetComponent<FirstChargePopup>().Initialize(this);
            m_FirstChargePopup.transform.parent = transform;
            m_FirstChargePopup.transform.localScale = Vector3.one;
        }

        m_FirstChargePopup.SetActive(true);
        FirstChargePopup Popup = m_FirstChargePopup.GetComponent<FirstChargePopup>();
        Popup.ActiveEventPopupGroup();
        // YearAndMonth is passed through unchanged; if SetChargeContents rejects it, the popup
        // that was just activated is hidden again.
        if (!Popup.SetChargeContents(YearAndMonth))
        {
            m_FirstChargePopup.SetActive(false);
        }
    }
}
