/*
 * Runs the team-creation scene. On Start it finds the LevelManager and NetManager objects,
 * registers itself with GlobalData and as the NetManager's INetwork, and builds the scene UI.
 * Requests for name checks, account creation, team creation and base info are serialized into
 * NETMANAGER.Write. Replies arrive through OnReceiveServerMessage, which dispatches on protocol
 * type to handlers. The handlers read NETMANAGER.Read field by field and store results in
 * LEVEL_MANAGER's GameDataStorage and sub-managers. Because the reader is sequential, every
 * handler must read fields in exactly the order and width the server wrote them, even for entries
 * it ends up discarding.
 */
using UnityEngine;

public class TeamCreateSceneManager : MonoBehaviourExtend, INetwork {

    /// <summary>
    /// Set only in Start, and only when an object named "LevelManager" exists. Every request
    /// builder and reply handler below dereferences it without a null check.
    /// </summary>
    private s_LevelManager LEVEL_MANAGER = null;
    private s_NetManager NETMANAGER = null;
    /// <summary>
    /// Created in Initialize rather than assigned in the editor. Requests read the selected team ID
    /// and typed name from it, and handlers push results back into it.
    /// </summary>
    public TeamCreateSceneUI m_SceneUI = null;


    #region Inherit
    public override void RJoystickOnPress(RJoyStick stick) {
    }
    public override void RJoyStickOnRelease(RJoyStick stick) {
    }
    public override void RJoyStickOnChange(RJoyStick stick) {
    }
    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) {
    }
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) {
    }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) {
    }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) {
    }
    public override bool OnExitButton() {
        return false;
    }
    public override bool OnProgressButton() {
        return false;
    }
    public void OnConnectServer() {

    }
    public void OnDisconnectServer()
    {

    }
    /// <summary>
    /// Back handling is delegated entirely to the scene UI, and its result is passed through
    /// unchanged.
    /// </summary>
    public override bool OnBackButton() {
        return m_SceneUI.OnBack();
    }
    public override void SceneChangeSetting() {
      
    }
    /// <summary>
    /// Undoes the GlobalData.SetGameManager(this) registration made in Start.
    /// </summary>
    public override void Destroy() {
        GlobalData.SetGameManager( null );
    }
    public override int GetClassType() { return CLASS_TYPE.CT_TEAMCREATE_SCENE_MGR; }
    #endregion
    // Use this for initialization
	void Start () {
        // GameObject.Find returns null when no active object has this name. LEVEL_MANAGER then
        // stays null and the GlobalData registration is skipped.
        GameObject lmObject = GameObject.Find("LevelManager");
        if (lmObject) {
            LEVEL_MANAGER = lmObject.GetComponent<s_LevelManager>();
            LEVEL_MANAGER.SetCurrentScene(GameScene.TeamCreateScene);
            
            GlobalData.SetLevelManager( LEVEL_MANAGER );
            GlobalData.SetGameManager(this);
            LEVEL_MANAGER.NetResumeReconnect = false;
        }

        GameObject nmObject = GameObject.Find("NetManager");
        if (nmObject) {
            NETMANAGER = nmObject.GetComponent<s_NetManager>();
            // Hands this INetwork implementation to the NetManager, which is how server replies
            // reach OnReceiveServerMessage below.
            NETMANAGER.SetInterface(this);
        }

        // Runs after both lookups, so m_SceneUI exists before any reply handler can use it.
        Initialize();
    }

    bool m_bInitialize = false;
    /// <summary>
    /// The m_bInitialize flag makes repeat calls no-ops. The next BGM track starts only when
    /// nothing is already playing, so music already running is left alone.
    /// </summary>
    void Initialize() {
        if (m_bInitialize == true)
            return;
        m_bInitialize = true;
        
		m_SceneUI = new TeamCreateSceneUI();
	    m_SceneUI.Initialize();    
        if (!BGMManager.IsPlayBGM()) BGMManager.NextTrackPlay();
    }


    public void onSubmit() {
        m_SceneUI.OnSubmit();
    }



    /// <summary>
    /// Requests base info for the stored game index, XOR-encrypted. The A_GAME_BASEINFO reply is
    /// handled by onGameBaseInfo. This is sent only from onTeamCreate's success branch.
    /// </summary>
    private void _REQ_GAME_BASEINFO()
    {
        // Every request follows the same shape. SerializeStart opens a packet for a protocol type,
        // an encryption type may be set right after it, fields are appended in wire order, and
        // SerializeEnd closes the packet.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAME_BASEINFO);
        NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_XOR);
        NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex);
        NETMANAGER.Write.SerializeEnd();
    }

    public void REQ_TEAM_CREATE()
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAM_CREATE);
        // The selected team ID is truncated to one byte. No encryption type is set for this
        // packet.
        NETMANAGER.Write.Serialize((byte)m_SceneUI.m_SelectTeamID);
        NETMANAGER.Write.SerializeEnd();
    }

    public void REQ_GAMEACCOUNT_CREATE()
    {
        // The byte casts keep only the low 8 bits. For example, a version value of 300 is sent as
        // 44.
        byte vers = (byte)UnityToApp.getVersion();
        byte sdkvers = (byte)UnityToApp.getSDKVersion();
        byte platform = UnityToApp.getPlatform();

        // AES-encrypted. The field order is login name, certification key, team byte, version, SDK
        // version, platform, typed name, phone number, UDID and UUID, and it must match what the
        // server reads.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_CREATE);
        NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
        NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName);
        NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey);        
        NETMANAGER.Write.Serialize((byte)m_SceneUI.m_SelectTeamID);
        NETMANAGER.Write.Serialize(vers);
        NETMANAGER.Write.Serialize(sdkvers);
        NETMANAGER.Write.Serialize(platform);

        NETMANAGER.Write.Serialize(m_SceneUI.GetName());
        NETMANAGER.Write.Serialize(UnityToApp.getPhoneNumber());
        NETMANAGER.Write.Serialize(UnityToApp.getUDID());
        NETMANAGER.Write.Serialize(UnityToApp.getUUID());
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// 게임어카운트 팀명 중복 체크
    /// </summary>
    /// <param name="strTeamName"></param>
    public void REQ_GAMEACCOUNT_VALIDTEAMNAME(string strTeamName)
    {
        // Shows the loading UI before sending. onGameAccountValidTeamName hides it when the reply
        // arrives.
        GameUI.ActiveLoadingUI(true, string.Empty);
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_VALIDTEAMNAME);
        NETMANAGER.Write.Serialize(strTeamName);
        NETMANAGER.Write.SerializeEnd();
    }




    #region NetMessage
    /// <summary>
    /// Unknown protocol types are only logged. Their payload is left unread.
    /// </summary>
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType) {
        switch( pType ) {
			case PROTOCAL_TYPE.A_GAMEACCOUNT_CREATE:
				onGameAccountCreate();
				break;
			case PROTOCAL_TYPE.A_TEAM_CREATE:
				onTeamCreate();
				break;
            case PROTOCAL_TYPE.A_GAME_BASEINFO:
                onGameBaseInfo();
                break;
            case PROTOCAL_TYPE.A_GAMEACCOUNT_VALIDTEAMNAME:
                onGameAccountValidTeamName();
                break;
		    case PROTOCAL_TYPE.N_GAME_PLAYINFO:
			    onGamePlayInfo();
			    break;
            default:
                Debug.LogError("Unknown Protocal recv!!! : " + pType);
                break;
		}
    } // end of OnReceiveServerMessage()

	/// <summary>
	/// The login name and certification key come first in the reply. They overwrite the stored
	/// values before the result byte is even read, so failed results also replace them.
	/// </summary>
	void onGameAccountCreate() {
        GameUI.ActiveLoadingUI(false, string.Empty);
        #region fixed account issue
        LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName = NETMANAGER.Read.ReadString();
        LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey = NETMANAGER.Read.ReadGuid();
        #endregion
        int nTeamUID = NETMANAGER.Read.ReadByte();
        string teamName = NETMANAGER.Read.ReadString();
        byte result = NETMANAGER.Read.ReadByte();
        // The team UID from the server replaces the UI's current selection, whatever the result.
        m_SceneUI.m_SelectTeamID = nTeamUID;

        switch (result) {
			case 0: {
                    // Certification data is written locally only when isRalratiaLiveLogined returns
                    // 0.
                    if( UnityToApp.isRalratiaLiveLogined() == 0 ) {
                        LEVEL_MANAGER.m_GameDataStorage.WriteCertificationData();
                    }


					// Success payload order is: game index, point, cash, then five inventory
					// counts. CloseDB and SetRootPath run after the game index is stored, and
					// reading resumes from the same packet afterwards.
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex = NETMANAGER.Read.ReadInt32();
					LEVEL_MANAGER.m_GameDataStorage.CloseDB();
                    LEVEL_MANAGER.m_GameDataStorage.SetRootPath();
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = NETMANAGER.Read.ReadInt32();
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = NETMANAGER.Read.ReadInt32();
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount = NETMANAGER.Read.ReadByte();
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount = NETMANAGER.Read.ReadByte();
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btUniformInvenCount = NETMANAGER.Read.ReadByte();
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btItemInvenCount = NETMANAGER.Read.ReadByte();
                    LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btCouponInvenCount = NETMANAGER.Read.ReadByte();

					// A newly created team starts at league season 0 and round 0, and
					// WriteMyTeamData persists this together with the name and UID.
					LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID = (byte)nTeamUID;
                    LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason = 0;
                    LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyRound = 0;
                    LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName = teamName;
					LEVEL_MANAGER.m_GameDataStorage.WriteMyTeamData();
					Debug.Log("Network : SUCCESS!! teamName="+teamName+", teamID=" +LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
				}
				break;

			// Results 1 and 2 open the same popup with the same two strings.
			case 1:
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220556), BCommonStringTBL.GetStringG(220362), false, null, null));
				break;

			case 2:
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220556), BCommonStringTBL.GetStringG(220362), false, null, null));
				break;

			default:
				Debug.LogError("Network: Error Return Value !!"+result);
                // The error code is formatted into the message. For example, result 7 inserts
                // "GAMEACCOUNT_CREATE_7".
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), string.Format(BCommonStringTBL.GetStringG(1170137), "GAMEACCOUNT_CREATE_" + result), true, null, null));
                break;
		}
	} // end of onGameAccountCreate()

	/// <summary>
	/// The result byte precedes the payload, so the team name and UID are read only on success. The
	/// success branch leaves the loading UI up; among these handlers, onGamePlayInfo is the one
	/// that hides it.
	/// </summary>
	void onTeamCreate() {
        byte result = NETMANAGER.Read.ReadByte();
        switch (result) {
			case 0: {
                        string teamName = NETMANAGER.Read.ReadString();
                        byte teamUID = NETMANAGER.Read.ReadByte();
                        LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName = teamName;
                        LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID = teamUID;
                        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason = 0;
                        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyRound = 0;
                        LEVEL_MANAGER.m_GameDataStorage.WriteMyTeamData();
                        Debug.Log("Network : SUCCESS!! teamID=" + LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
                        // Sends an analytics event carrying the team's initial-style name from
                        // Utility.GetTeamName.
                        FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_CREATE_TEAM, E_FLURRY_KEY.eFK_CREATE_TEAM, Utility.GetTeamName(teamUID, TEAM_NAME_TYPE.eTNT_INITIAL));
                        _REQ_GAME_BASEINFO();
				}
				break;
			default:
				Debug.LogError("Network: Error Return Value !!" + result);
				GameUI.ActiveLoadingUI(false, string.Empty);
                // Failure hides the loading UI. The popup's button is wired to
                // LEVEL_MANAGER.OnBack.
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), string.Format(BCommonStringTBL.GetStringG(1170137), "TEAM_CREATE_" + result), true, new UIImageButton.VoidDelegate(LEVEL_MANAGER.OnBack), null));
				break;
		}
	} // end of onTeamCreate()

    void onGameBaseInfo()
    {
        // A team UID of 0 means no further fields follow. In that case the stored name and deck
        // are left untouched.
        LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID = NETMANAGER.Read.ReadByte();
        if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID > 0)
        {
            LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName = NETMANAGER.Read.ReadString();
            LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck = NETMANAGER.Read.ReadInt32();
        }
    }

    /// <summary>
    /// Result 0 enables the Next button with a cyan message, and results 1 and 2 disable it with
    /// red messages. Any other value logs and shows an error popup, leaving the button state as it
    /// was.
    /// </summary>
    void onGameAccountValidTeamName()
    {
        GameUI.ActiveLoadingUI(false, string.Empty);
        byte result = NETMANAGER.Read.ReadByte();

        switch(result)
        {
                // 이름 유효
            case 0:
                m_SceneUI.SetNextBtn(true);
                m_SceneUI.SetNickNameExplain(BCommonStringTBL.GetStringG(1000013), Color.cyan);
                break;

                // 이전에 추가되었음
            case 1:
                m_SceneUI.SetNextBtn(false);
                m_SceneUI.SetNickNameExplain(BCommonStringTBL.GetStringG(1000011), Color.red);
                break;

                // 이름 부적절
            case 2:
                m_SceneUI.SetNextBtn(false);
                m_SceneUI.SetNickNameExplain(BCommonStringTBL.GetStringG(1000023), Color.red);
                break;

            default:
                Debug.LogError("Network: Error Return Value !!" + result);
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), string.Format(BCommonStringTBL.GetStringG(1170137), "TEAMNAME_CHECK_" + result), true, null, null));
                break;
        }
    }

	/// <summary>
	/// Clears the card, mission and item state before reading, so this packet fully replaces it.
	/// Sections are read in this order: cards, items, match info, completed missions, accepted
	/// missions, progress missions.
	/// </summary>
	void onGamePlayInfo() {
		BPlayerCardTBL tblPlayerCard = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		BItemTBL tblItem = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

		LEVEL_MANAGER.m_MyTeamPlayerCardManager.Clear();
        LEVEL_MANAGER.m_MyTeamPlayerCardManager.InitPlayerCard();
        LEVEL_MANAGER.m_MissionManager.ResetMissionData();
        LEVEL_MANAGER.m_MyItemManager.Clear();

		// One array is reused for every card and zeroed before each card's skill list, so unlisted
		// skills stay 0. For example, skills (3,5) and (7,2) leave 5 at index 3, 2 at index 7 and
		// 0 elsewhere.
		int[] cardSkillLevel = new int[10];
		byte cardCount = NETMANAGER.Read.ReadByte();
		for (int i=0; i<cardCount; ++i) {
			byte playerSlotIndex = NETMANAGER.Read.ReadByte();
			int playerCardIndex = NETMANAGER.Read.ReadInt32();
			int templetID = NETMANAGER.Read.ReadInt32();
			byte playerLevel = NETMANAGER.Read.ReadByte();
			byte playerExpLevel = NETMANAGER.Read.ReadByte();
            byte playerStarCount = NETMANAGER.Read.ReadByte();
            byte playerBurstCount = NETMANAGER.Read.ReadByte();
            byte playerFairyCount = NETMANAGER.Read.ReadByte();
            float playerRemainExp = NETMANAGER.Read.ReadFloat();
			byte playerStyle = NETMANAGER.Read.ReadByte();
            byte playerCost = NETMANAGER.Read.ReadByte();
			for (int j=0; j<10; ++j) {
				cardSkillLevel[j] = 0;
			}
			byte cardSkillCount = NETMANAGER.Read.ReadByte();
			for (int j=0; j<cardSkillCount; ++j) {
				byte skillIndex = NETMANAGER.Read.ReadByte();
				byte skillLevel = NETMANAGER.Read.ReadByte();
				cardSkillLevel[(int)skillIndex] = (int)skillLevel;

			}
			BPlayerCard cPlayerCard = null;
			// When the templet is not in the card table, the card is logged and skipped. All its
			// fields have already been read, so the stream stays aligned.
			if (tblPlayerCard.FindFromTBL((uint)templetID,out cPlayerCard) == true) {
                LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard( playerSlotIndex, playerCardIndex, templetID, playerLevel, playerExpLevel, playerStarCount, playerBurstCount, playerFairyCount, playerRemainExp, playerStyle, cPlayerCard.m_PlayerUID, LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID, cardSkillLevel, playerCost );
			}
			else {
				Debug.LogError("ERROR : TeamCreateSceneManager::onGamePlayInfo() Invalid Player : "+templetID);
			}
		}
		// EndLoaded runs after every card has been created. The saved deck, which onGameBaseInfo
		// may have stored, is then applied only when it is greater than 0.
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.EndLoaded();
        if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck > 0)
        {
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(LEVEL_MANAGER.m_MyTeamPlayerCardManager, LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck, false);
        }

		byte itemCount = NETMANAGER.Read.ReadByte();
		for (int i=0; i<itemCount; ++i) {
			int itemIndex = NETMANAGER.Read.ReadInt32();
			int templetID = NETMANAGER.Read.ReadInt32();
			byte itemLevel = NETMANAGER.Read.ReadByte();
			double itemTime = NETMANAGER.Read.ReadDouble();
			byte itemCheck = NETMANAGER.Read.ReadByte();
			ushort itemRentCount = NETMANAGER.Read.ReadUInt16();

			ItemInfo cItem = null;
			// Emblem-category items go to the emblem list and all other categories go to the
			// inventory. Unknown templets are skipped after their fields have been read.
			if (tblItem.FindFromTBL((uint)templetID, out cItem) == true) {
				if (cItem.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_EMBLEM) {
					LEVEL_MANAGER.m_MyItemManager.AddEmblumItem(itemIndex, templetID, itemLevel, itemTime, itemCheck, itemRentCount  );
				}
				else {
					LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(itemIndex, templetID, itemLevel, itemTime, itemCheck, itemRentCount);
				}
			}
			else {
				Debug.LogError("ERROR : TeamCreateSceneManager::onGamePlayInfo() Invalid Item : " + templetID);
			}
		}
        // 매치정보 변경
        byte MatchCount = NETMANAGER.Read.ReadByte();
        // Each entry writes into m_MatchInfo at index btLevel, so a repeated level overwrites the
        // earlier entry.
        for (int i = 0; i < (int)MatchCount; i++)
        {
            int nMatchUID = NETMANAGER.Read.ReadInt32();
            byte btLevel = NETMANAGER.Read.ReadByte();
            byte btFastModeOnOff = NETMANAGER.Read.ReadByte();

            LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[btLevel].nMatchUID= nMatchUID;
            LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[btLevel].btFastModeOnOff = btFastModeOnOff;
        }


		//local mission read
        LEVEL_MANAGER.LogFile("TeamCreateSceneManager onGamePlayInfo() ReadMyMissionRecordData Start-----------");
		MissionRecord record = null;
		// The locally stored mission record is loaded before the server's mission lists are
		// applied.
		if (LEVEL_MANAGER.m_GameDataStorage.ReadMyMissionRecordData(out record)) {
			LEVEL_MANAGER.LogFile("TeamCreateSceneManager onGamePlayInfo() ReadMyMissionRecordData Success-----------");
			LEVEL_MANAGER.m_MissionManager.SetMyMissionRecordData(record);
		}
		byte completeMissionCount = NETMANAGER.Read.ReadByte();
		// A count of 0 skips the setter entirely, so the reset state from ResetMissionData stands.
		if (completeMissionCount > 0) {
			uint[] idCompleteMission = new uint[(int)completeMissionCount];
			for (int i=0; i<completeMissionCount; ++i) {
				idCompleteMission [i] = (uint)NETMANAGER.Read.ReadInt32 ();
			}
			LEVEL_MANAGER.m_MissionManager.SetCompleteMissionData(idCompleteMission);
		}
		byte acceptMissionCount = NETMANAGER.Read.ReadByte();
		if (acceptMissionCount > 0) {
			uint[] idAcceptMission = new uint[(int)acceptMissionCount];
			for (int i=0; i<acceptMissionCount; ++i) {
				idAcceptMission [i] = (uint)NETMANAGER.Read.ReadInt32 ();
			}
			LEVEL_MANAGER.m_MissionManager.SetAcceptMissionData(idAcceptMission);
		}
		// Only progress entries whose progress byte is 0 are kept. They are compacted to the front
		// and copied into an exact-size array, which is passed to SetAcceptMissionData like the
		// accept list. For example, progress bytes 0,2,0 keep the first and third IDs. A count of
		// 0 instead takes the else branch, which also sends a daily-mission request.
		byte progressMissionCount = NETMANAGER.Read.ReadByte();
		if (progressMissionCount > 0) {
			byte idProgressMissionCount = 0;
			uint[] idProgressMission = new uint[(int)progressMissionCount];
			for (int i=0; i<progressMissionCount; ++i) {
				uint id = (uint)NETMANAGER.Read.ReadInt32();
				byte progress = NETMANAGER.Read.ReadByte();
				if(progress == 0){
					idProgressMission [idProgressMissionCount] = id;
					++idProgressMissionCount;
				}
			}
			if (idProgressMissionCount > 0) {
				uint[] idProgressMissions = new uint[(int)idProgressMissionCount];
				for (int i=0; i<idProgressMissionCount; ++i) {
					idProgressMissions[i] = idProgressMission[i];
				}
				LEVEL_MANAGER.m_MissionManager.SetAcceptMissionData(idProgressMissions);
			}
		}
		else {
			LEVEL_MANAGER.m_MissionManager.ResetDailyMissionRecordAll();		//진행중 미션이 없으면 DailyMission 초기화함
			LEVEL_MANAGER.m_MissionManager._REQ_MISSION_DAILY ();
		}
		// Runs for every packet, whatever the mission counts were. It marks missions as loaded and
		// the account as logged in.
		LEVEL_MANAGER.m_MissionManager.LoadProgressMissionList();
		LEVEL_MANAGER.m_MissionManager.LoadMissionAssignList();
		LEVEL_MANAGER.m_MissionManager.SetMissionDataLoad (true);
		LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_bLogin = true;

        // League data is reinitialized, and stored league and in-game data are deleted, for the
        // new team.
        LEVEL_MANAGER.m_GameDataStorage.InitLeagueData();
        LEVEL_MANAGER.m_GameDataStorage.DeleteLeagueData();
        LEVEL_MANAGER.m_GameDataStorage.DeleteOnGameData();


        LEVEL_MANAGER.LogFile("DeleteLeagueData TeamCreateSceneManager.OnReceiveServerMessage(PROTOCAL_TYPE.N_GAME_PLAYINFO)");

        // Hides the loading UI and moves the scene UI to its completion state.
        GameUI.ActiveLoadingUI(false, string.Empty);
        m_SceneUI.TeamCreateCompleteScene();
	}




    #endregion


    #region Debug OnGUI

    /// <summary>
    /// Unity calls OnGUI for each GUI event. The drawing is delegated to Utility.OnGUI.
    /// </summary>
    void OnGUI() {
		Utility.OnGUI();
    }





    #endregion
}
