/*
 * Builds and fills the NGUI layout of the achievement screen. Initialize caches the string, item,
 * reward and emblem tables, wires the back button, sets the title and creates four tab buttons
 * whose handlers push other scenes. LoadAchievementList passes every emblem ID from the emblem
 * table to AddAchievementItem, which adds a list row for the first unfinished step of that emblem,
 * or for its last step once all steps are complete. A row in COMPLETE_READY state gets a reward
 * button that sends a mission-complete request. The manager calls ClearProgressMissionLIst before
 * each load so rows are rebuilt from scratch.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementSceneUI : SceneUI
{
    AchievementSceneManager     m_SceneManager;

    BCommonStringTBL            m_CommonStringTBL;
    BItemTBL                    m_ItemTBL;
    BRewardTBL                  m_RewardTBL;
    BEmblemTBL                  m_EmblemTBL;

    UIPanel                     m_AchievementListPanel;
    UIGrid                      m_AchievementListGrid;

    /// <summary>
    /// Counts emblems found in the table, including those for which no row ends up being created;
    /// reset by ClearProgressMissionLIst.
    /// </summary>
    int                         m_CurAchievementCount;

    GameObject                  m_BtnListGrid;
    GameObject                  m_BtnListPanel;
    GameObject[]                m_Btn               = new GameObject[4];
    
	public AchievementSceneUI()
	{
    }
				
	public override int GetClassType() { return (int)CLASS_TYPE.CT_SCENE_UI; }

	public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj = null)
	{
		// The cast yields null for any other manager type, and OnClickBackBtn depends on it
		// through m_SceneManager.
		m_SceneManager = manager as AchievementSceneManager;
		m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		m_ItemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        m_RewardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_REWARD_TBL) as BRewardTBL;
        m_EmblemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_EMBLEM_TBL) as BEmblemTBL;

        // Find returns null when the object is absent, so these lookups require both objects to
        // exist in the loaded scene.
        m_AchievementListPanel = GameObject.Find("AchievementList_Panel").GetComponent<UIPanel>();
        m_AchievementListGrid = GameObject.Find("AchievementList_Grid").GetComponent<UIGrid>();


        GameObject LeftBtn = GameObject.Find("LeftBtn");
		// The back button defers to the manager's OnBackButton, which pops the scene.
		LeftBtn.GetComponent<UIImageButton>().onClick = OnClickBackBtn;
        LeftBtn.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
        // Passes whether the previous scene was the main menu, so the left button can be shown as
        // a home button.
        Utility.ChangeHomeBtn(LeftBtn, GlobalData.GetLevelManager().m_GameSceneManager.IsPrevScene_MainMenu());

		GameObject.Find("Anchor(TL)").transform.FindChild("Label").GetComponent<UILabel>().text =
			BCommonStringTBL.GetStringG(1005001u);

        m_BtnListPanel = GameObject.Find("MainBtnList");
        m_BtnListGrid = GameObject.Find("MainBtnList_Grid");

        for (int i = 0; i < m_Btn.Length; i++)
        {
            // Each tab is a fresh instance of the MainBtn prefab under the grid; repositionNow
            // asks the grid to lay them out again.
            m_Btn[i] = NGUITools.AddChild(m_BtnListGrid, Resources.Load("UI/MLB/TeamManagement/MainBtn") as GameObject);
            m_Btn[i].GetComponent<UIDragPanelContents_Btn>().Init();
        }
        m_BtnListGrid.GetComponent<UIGrid>().repositionNow = true;
        m_Btn[0].GetComponent<UIDragPanelContents_Btn>().onClick = OnClickBtn_SeasonHistory;
        m_Btn[0].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1001023u));
        
        m_Btn[1].GetComponent<UIDragPanelContents_Btn>().onClick = OnClickBtn_Mission;
        m_Btn[1].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1001021u));

        // Tab 2 stands for this screen, so it is shown as clicked and gets no onClick handler.
        m_Btn[2].GetComponent<UIDragPanelContents_Btn>().SetState(global::DragPanelContens_State.CLICK);
        m_Btn[2].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1001022u));

        m_Btn[3].GetComponent<UIDragPanelContents_Btn>().onClick = OnClickBtn_Inventory;
        m_Btn[3].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1004010u));
        // Marks the inventory tab with the item manager's new-item tag.
        m_Btn[3].GetComponent<UIDragPanelContents_Btn>().SetNewTag(GlobalData.GetLevelManager().m_MyItemManager.NEW_ITEM_TAG);
        
        GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.MONEY);

        return true;
	}

	void Start()
	{
	 
    }



    public void OnClickBtn_SeasonHistory()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
        // Each tab handler plays the click sound and shows the loading UI before pushing its
        // scene.
        GameUI.ActiveLoadingUI(true);
        GlobalData.GetLevelManager().PushScene(GameScene.LeagueHallOfFameScene);
    }

    public void OnClickBtn_Mission()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
        GameUI.ActiveLoadingUI(true);
        // Reset before the push so the mission scene opens on menu 0.
        GlobalData.GetLevelManager().MISSION_JUMP_MENU = 0;
        GlobalData.GetLevelManager().PushScene(GameScene.MissionScene);
    }

    public void OnClickBtn_Inventory()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
        GameUI.ActiveLoadingUI(true);
        // Sets the jump target before the push so the team management scene opens on its inventory
        // page.
        GlobalData.GetLevelManager().SetTeamManagementJump(TEAMMGR_SCENE.TEAMMGR_INVENTORY);
        GlobalData.GetLevelManager().PushScene(GameScene.TeamManagementScene, true);
    }
   
    public void OnClickBackBtn(GameObject go)
    {
        m_SceneManager.OnBackButton();
    }
	
	public override void Destroy() {	}
    	
	public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2) { return true; }
	public override void Update() { }


    /// <summary>
    /// Unknown IDs return without touching the count. The loop walks emblem steps in order and
    /// stops at the first step whose mission is not complete, so at most one row is added per
    /// emblem. For example, with steps 0 and 1 complete and step 2 not, the row shows step 2's
    /// progress mission.
    /// </summary>
    public void AddAchievementItem(uint itemUID)
    {
        EmblemData emblemData = m_EmblemTBL.GetEmblemData(itemUID);
        if (emblemData == null)
        {
            return;
        }

        m_CurAchievementCount++;

        for (int i = 0; i < (int)EMBLEM_STEP.MAX; i++)
        {  
            if (!GlobalData.GetLevelManager().m_MissionManager.IsCompleteMission(emblemData.MissionID[i]))
            {
                MissionInfo mi = GlobalData.GetLevelManager().m_MissionManager.GetProgressMissionInfo(emblemData.MissionID[i]);
                // When no progress info exists for the incomplete step, no row is made, but the
                // break below still stops the loop.
                if (mi != null)
                {
                    MissionListItem item = new MissionListItem();
                    item.missionItem = Object.Instantiate(Resources.Load("UI/MLB/AchievementListItem")) as GameObject;
                    item.missionItem.transform.parent = GameObject.Find("Anchor").transform;
                    item.missionItem.transform.localScale = Vector3.one;
                    item.missionItem.transform.parent = m_AchievementListGrid.transform;
                    item.missionID = emblemData.MissionID[i];

                    // Uses icon index i - 1, one below the step shown; for step 0 this passes -1,
                    // and a null result hides the emblem sprite instead of setting a name.
                    string Icon = m_EmblemTBL.GetEmblemIcon(itemUID, i - 1);
                    if (Icon != null)
                    {
                        item.missionItem.transform.FindChild("Emblem").GetComponent<UISprite>().spriteName = Icon;
                    }
                    else
                    {
                        item.missionItem.transform.FindChild("Emblem").GetComponent<UISprite>().enabled = false;
                    }

                    item.missionItem.transform.FindChild("Title").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(mi.NameID);
                    item.missionItem.transform.FindChild("Desc").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(mi.DescID);
                    // Ready to claim: the row gets the second background, an active reward button
                    // carrying the mission ID, and the mission's max value as its count instead of
                    // the current value.
                    if (mi.State == MISSION_STATE.COMPLETE_READY)
                    {
                        item.missionItem.transform.FindChild("BG").GetComponent<UISprite>().spriteName = "bar-ahievement-2";
                        item.missionItem.transform.FindChild("RewardBtn").gameObject.SetActive(true);
                        item.missionItem.transform.FindChild("RewardBtn").GetComponent<UIImageButton>().parameter = item.missionID;
                        item.missionItem.transform.FindChild("RewardBtn").GetComponent<UIImageButton>().onClickData = this.OnClickRewardBtn;
                        item.missionItem.transform.FindChild("RewardBtn/Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1005005u);
                        item.missionItem.transform.FindChild("Count").GetComponent<UILabel>().text = mi.GetMaxValue(0).ToString();
                    }
                    else
                    {
                        item.missionItem.transform.FindChild("BG").GetComponent<UISprite>().spriteName = "bar-ahievement-1";
                        item.missionItem.transform.FindChild("RewardBtn").gameObject.SetActive(false);
                        item.missionItem.transform.FindChild("Count").GetComponent<UILabel>().text = mi.GetCurrentValue(0).ToString();
                    }
                }

                // Breaking here means the last-step branch below is reached only when every step
                // has been completed.
                break;
            }

            // Every step is complete, so the last step's completed mission is shown with its own
            // icon and no reward button.
            if (i == (int)EMBLEM_STEP.MAX - 1)
            {
                MissionInfo mi = GlobalData.GetLevelManager().m_MissionManager.GetCompletedMissionInfo(emblemData.MissionID[i]);
                if (mi != null)
                {
                    MissionListItem item = new MissionListItem();
                    item.missionItem = Object.Instantiate(Resources.Load("UI/MLB/AchievementListItem")) as GameObject;
                    item.missionItem.transform.parent = GameObject.Find("Anchor").transform;
                    item.missionItem.transform.localScale = Vector3.one;
                    item.missionItem.transform.parent = m_AchievementListGrid.transform;
                    item.missionID = emblemData.MissionID[i];

                    string Icon = m_EmblemTBL.GetEmblemIcon(itemUID, i);
                    item.missionItem.transform.FindChild("Emblem").GetComponent<UISprite>().spriteName = Icon;
                    item.missionItem.transform.FindChild("Title").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(mi.NameID);
                    item.missionItem.transform.FindChild("Desc").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(mi.DescID);
                    item.missionItem.transform.FindChild("Count").GetComponent<UILabel>().text = mi.GetCurrentValue(0).ToString();
                    item.missionItem.transform.FindChild("BG").GetComponent<UISprite>().spriteName = "bar-ahievement-1";
                    item.missionItem.transform.FindChild("RewardBtn").gameObject.SetActive(false);
                }
            }
        }

        // Repositions only when the grid holds rows, so the grid is laid out again after each row
        // added.
        if (m_AchievementListGrid.transform.childCount > 0)
        {
            m_AchievementListGrid.repositionNow = true;
        }
    }

    public void ClearProgressMissionLIst()
    {
        // Object.Destroy takes effect at the end of the frame, so childCount stays fixed while
        // this loop runs and every child is reached.
        for (int i = 0; i < m_AchievementListGrid.transform.childCount; i++)
        {
            Object.Destroy(m_AchievementListGrid.transform.GetChild(i).gameObject);
        }

        // Detaching takes the doomed rows out of the grid at once, so a load in the same frame and
        // the next reposition see only new rows.
        m_AchievementListGrid.transform.DetachChildren();

        m_CurAchievementCount = 0;
    }

	public void LoadAchievementList()
	{   
        MyItemManager itemManager = GlobalData.GetLevelManager().m_MyItemManager;

        // Rows appear in the order of this list.
        List<uint> emblemList = m_EmblemTBL.GetEmblemIDList();

        foreach(uint emblemID in emblemList)
        {
            AddAchievementItem(emblemID);
        }
	}

    void OnClickRewardBtn(GameObject go, object data)
    {
        // data is the mission ID boxed as a uint by AddAchievementItem; null or zero sends
        // nothing.
        if (data == null || (uint)data == 0)
        {
            return;
        }

        // Only the request is sent here; the reply is handled by the mission manager.
        GlobalData.GetLevelManager().m_MissionManager.REQ_MISSION_COMPLETE(MISSION_TYPE.ACHIEVEMENT, (uint)data);
    }
}
