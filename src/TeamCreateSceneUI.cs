/*
 * Drives the team-creation screen through three stages: region select, team select and a
 * completion view. Initialize finds every widget by name and wires the button and input callbacks,
 * and it must run before any other method. OnNextBtn and OnBack move between stages according to
 * m_eState. The team list, the name input and the name check share m_SelectTeamID, m_CurrentLogo
 * and m_strTeamNickName. During team select, editing the name hides Next, and a name that passes
 * the local checks is sent to the TeamCreateSceneManager.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System;

public class TeamCreateSceneUI
{

    /// <summary>
    /// The stage methods toggle these three groups: region select uses m_EnterGroup, team select
    /// uses m_TeamCreateGroup and completion uses m_TeamCreateCompleteGroup.
    /// </summary>
    GameObject m_EnterGroup = null;
    GameObject m_TeamCreateGroup = null;
    GameObject m_TeamCreateCompleteGroup = null;


    UILabel Title = null;

    UILabel BottomExplain = null;
    GameObject m_BackBtn = null;
    GameObject m_NextBtn = null;
    UIToggle m_ALBtn = null;


    UILabel Nick_Explain = null;

    UILabel m_CurTeamName = null;


    UIImageButton DuplicationBtn = null;

    UIGrid_3D m_TeamList = null;

    /// <summary>
    /// Has fifteen slots, filled in Initialize from the objects HomeList_Item1 to HomeList_Item15.
    /// SetTeamList writes one slot per team of a league, so a league may have at most fifteen
    /// teams.
    /// </summary>
    private UIDragPanelContents[] m_TeamListItem = new UIDragPanelContents[15];



    UILabel m_CompleteNickName = null;

    UILabel Complete_TeamName = null;
    UILabel Complete_GroundName = null;
    UILabel[] Complete_GroundInfo = new UILabel[5];
    UITexture Complete_Logo = null;
    UITexture Stadium =null;

    UITexture Complete_Uniform = null;


	/// <summary>
	/// OnNextBtn and OnBack branch on this value.
	/// </summary>
	TEAMCREATE_STATE m_eState = TEAMCREATE_STATE.REGIONSELECT;

	/// <summary>
	/// Holds the team UID of the item last picked in the list; OnTeamSelectChange sets it, and it
	/// stays 0 if no pick is made.
	/// </summary>
	public int m_SelectTeamID;

    public UIInput m_TeamName;
	
	private TeamCreatePopUp	m_PopUp = new TeamCreatePopUp();
	/// <summary>
	/// Holds the last name text handled by OnDuplicationBtn. It is cleared when an edit hides Next
	/// and when returning to region select.
	/// </summary>
	private string		m_strTeamNickName = string.Empty;
	/// <summary>
	/// Holds the selected team's large icon name, used by the popup and by the completion logo.
	/// </summary>
	private	string		m_CurrentLogo = string.Empty;
	
	public string GetName()
	{
		return m_TeamName.value;
	}

    void Start()
    {
		
    }

    public void OnSubmit()
    {

        // Looks up the child named Label on each call, so the input must keep a child with that
        // name.
        UILabel Label = m_TeamName.transform.Find("Label").GetComponent<UILabel>();
        FontChangeManger.Instance.FontChange(Label, true);
    }


    /// <summary>
    /// GameObject.Find skips inactive objects and the results are used without null checks, so
    /// every named object must exist and be active when this runs. The groups and the list are
    /// hidden only at the end.
    /// </summary>
    public bool Initialize()
    {
        m_EnterGroup = GameObject.Find("EnterGroup");
        m_TeamCreateGroup = GameObject.Find("TeamCreateGroup");
        m_TeamCreateCompleteGroup = GameObject.Find("TeamCreateCompleteGroup");


        Title = GameObject.Find("Title").GetComponent<UILabel>();

       
        BottomExplain = GameObject.Find("BottomExplain").GetComponent<UILabel>();

    
		m_BackBtn = GameObject.Find("BackBtn");
        m_NextBtn = GameObject.Find("NextBtn");
		
        m_BackBtn.GetComponent<UIImageButton>().onClick = OnBackBtn;
        m_NextBtn.GetComponent<UIImageButton>().onClick = OnNextBtn;
		
        m_BackBtn.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
        m_NextBtn.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_CLICK;

        
        Complete_Uniform = GameObject.Find("Uniform").GetComponent<UITexture>();
        

        m_ALBtn = GameObject.Find("AL_SelectBtn").GetComponent<UIToggle>();


        Nick_Explain = GameObject.Find("Nick_Explain").GetComponent<UILabel>();

        m_CurTeamName = GameObject.Find("TeamName").GetComponent<UILabel>();
        m_TeamName = GameObject.Find("Input").GetComponent<UIInput>();

		
		Complete_GroundName = GameObject.Find("Complete_GroundName").GetComponent<UILabel>();
		for (int i = 0; i < Complete_GroundInfo.Length; ++i)
		{
			Complete_GroundInfo[i] = GameObject.Find("Complete_GroundInfo" + (i+1)).GetComponent<UILabel>();
		}

        // Both typing and backspace go through onChangedInputText, so any edit resets the name
        // check.
        m_TeamName.validator = onChangedInputText;
        m_TeamName.validatorBackspace = onChangedInputText;


        DuplicationBtn = GameObject.Find("DuplicationBtn").GetComponent<UIImageButton>();
        DuplicationBtn.onClick = OnDuplicationBtn;
		
        //Team LIst
        m_TeamList = GameObject.Find("TeamList_Grid").GetComponent<UIGrid_3D>();

        // The items are found here, before the list is hidden below, because GameObject.Find does
        // not see inactive objects.
        for (int i = 0; i < 15; ++i)
            m_TeamListItem[i] = GameObject.Find("HomeList_Item" + (i + 1)).GetComponent<UIDragPanelContents>();

        m_TeamList.onSelectChange = OnTeamSelectChange;
        m_TeamList.repositionNow = true;
        //TeamList



        m_CompleteNickName = GameObject.Find("Complete_Name").GetComponent<UILabel>();
        Complete_TeamName = GameObject.Find("Complete_TeamName").GetComponent<UILabel>();
        Complete_Logo = GameObject.Find("Complete_Logo").GetComponent<UITexture>();

        Stadium = GameObject.Find("Stadium").GetComponent<UITexture>();

        // InitString below sets Name_Explain and CancelBtn again, so its strings are the ones left
        // showing.
        GameObject.Find("CancelBtn").GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(1000017);
        GameObject.Find("Name_Explain").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1000017);

        InitString();

        // Leaves the region-select layout: the back button, the team list and both later groups
        // are hidden.
        m_BackBtn.SetActive(false);
		m_TeamList.gameObject.transform.gameObject.SetActive(false);
		m_TeamCreateGroup.SetActive(false);
		m_TeamCreateCompleteGroup.SetActive(false);

        m_PopUp.Initialize(this);

		return true;
    }

    void SetBottomExplain(uint stringID)
    {
        BottomExplain.text = BCommonStringTBL.GetStringG(stringID);
    }


    void InitString()
    {
        Title.text = BCommonStringTBL.GetStringG(1000002);
       

        DuplicationBtn.Text = BCommonStringTBL.GetStringG(1000012);


        GameObject.Find("Name_Explain").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1000015);

        GameObject.Find("OkBtn").GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(1000016);
        GameObject.Find("CancelBtn").GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(1000017);

        SetBottomExplain(1000005);
    }

	/// <summary>
	/// Passes the current input text and m_CurrentLogo; m_CurrentLogo is empty until a team has
	/// been picked in the list.
	/// </summary>
	public void ShowCreateCompletePopUp()
	{
		m_PopUp.ShowPopUp(m_TeamName.value,m_CurrentLogo);
	}

    /// <summary>
    /// Returns to the first stage and clears m_strTeamNickName, so the same name is checked again
    /// after coming back.
    /// </summary>
    public void RegionSelectScene()
    {
        m_eState = TEAMCREATE_STATE.REGIONSELECT;

        m_EnterGroup.SetActive(true);
        m_TeamCreateGroup.SetActive(false);

        m_BackBtn.SetActive(false);
		m_TeamList.gameObject.transform.gameObject.SetActive(false);

        Title.text = BCommonStringTBL.GetStringG(1000024);
		m_strTeamNickName = string.Empty;
		
        SetBottomExplain(1000005);


    }

    /// <summary>
    /// Closes the popup and fills the completion view from the current selection. The logo, stadium
    /// and uniform textures are all loaded from m_SelectTeamID and m_CurrentLogo, so a team must
    /// already have been picked.
    /// </summary>
    public void TeamCreateCompleteScene()
    {
        m_PopUp.OnExit();
        m_eState = TEAMCREATE_STATE.TEAMCREATE_COMPLETE;

        m_TeamCreateCompleteGroup.SetActive(true);

        Title.text = "";

        SetBottomExplain(1000019);

        m_BackBtn.SetActive(false);
        m_TeamCreateGroup.SetActive(false);


        Complete_TeamName.text = m_CurTeamName.text;
        
        m_CompleteNickName.text = GetName();


        // The bundle name is the prefix plus the icon name, and the asset path is the texture
        // folder plus the same name.
        Complete_Logo.mainTexture =
        AssetBundleManager.LoadAssetBundleDataNew2(
            "AssetBundle_CYVERA_UITexture_" + m_CurrentLogo,
            "CYVERA_UITexture/" + m_CurrentLogo
        ) as Texture; 


        // The team's ground index is read from the team table and then mapped to a texture name
        // under the TeamCreateGround folder.
        string GroundTextureName = BCommonGroundTBL.GetTeamCreateGround(BTeamTBL.GetGroundIdx((uint)m_SelectTeamID));

        Stadium.mainTexture =
        AssetBundleManager.LoadAssetBundleDataNew2(
            "AssetBundle_CYVERA_UITexture_" + GroundTextureName,
            "CYVERA_UITexture/TeamCreateGround/" + GroundTextureName
          ) as Texture;

        uint PhotoUID = BTeamTBL.GetUniformID((uint)m_SelectTeamID);
        // Only the file name goes into the bundle name, while the full table path is used to load,
        // so a photo path such as a/b/c gives the bundle name AssetBundle_CYVERA_UITexture_c.
        string PhotoName = Path.GetFileName(BplayerTeamUniformTBL.GetUniformPhoto(PhotoUID));

        Texture PhotoTexture = AssetBundleManager.LoadAssetBundleDataNew2(
                                "AssetBundle_CYVERA_UITexture_" + PhotoName,
                                BplayerTeamUniformTBL.GetUniformPhoto(PhotoUID)) as Texture;

        Complete_Uniform.mainTexture = PhotoTexture;
    }

    /// <summary>
    /// The list shown follows the AL toggle. The input is cleared before the team name stored in
    /// game data is applied.
    /// </summary>
    public void TeamSelectScene()
    {
        Title.text = BCommonStringTBL.GetStringG(1000002);

        m_eState = TEAMCREATE_STATE.TEAMSELECT;
        SetBottomExplain(1000009);

        m_EnterGroup.SetActive(false);
        m_TeamCreateGroup.SetActive(true);

        if (m_ALBtn.value == true)
            SetTeamList(TEAM_LEAGUE.AL);
        else
            SetTeamList(TEAM_LEAGUE.NL);

        m_BackBtn.SetActive(true);

        m_TeamName.value = "";
		
        //게임중 도전과제(CHALLENGE) 구단을 만드는 경우
        string challengeTeamName = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName;
        // A stored empty string is still written and the font reapplied, after which the empty
        // name falls into the normal branch below.
        if (challengeTeamName != null)
        {
            m_TeamName.value = challengeTeamName;

            UILabel Label = m_TeamName.transform.Find("Label").GetComponent<UILabel>();
            FontChangeManger.Instance.FontChange(Label, true);
        }

        // A null or empty stored name needs the usual check with Next hidden. A non-empty name
        // hides the input and the check button and shows Next at once.
        if (challengeTeamName == null || challengeTeamName.Length < 1)
        {
            m_TeamName.gameObject.SetActive(true);
            DuplicationBtn.gameObject.SetActive(true);

            SetNextBtn(false);
            SetNickNameExplain(BCommonStringTBL.GetStringG(1000007), Color.white);
        }
        else
        {
            //게임중 도전과제(CHALLENGE) 구단을 만드는 경우
            m_TeamName.gameObject.SetActive(false);
            DuplicationBtn.gameObject.SetActive(false);

            SetNextBtn(true);
            SetNickNameExplain(BCommonStringTBL.GetStringG(1093005), Color.red);
        }
    }

    /// <summary>
    /// Fills slots from index 0 in the order the table enumerates, skipping teams whose UID maps to
    /// the other league. Each slot receives that team's small logo, and its m_Index receives the
    /// team UID.
    /// </summary>
    public void SetTeamList(TEAM_LEAGUE eLeague)
    {
		m_TeamList.gameObject.transform.gameObject.SetActive(true);
        TeamIDTBL pTeamIDTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
        int iIndex = 0;
        foreach (KeyValuePair<byte, TeamID> kvp in pTeamIDTBL.GetTBL())
        {
            if (eLeague != Utility.GetLeague(kvp.Value.m_UID))
                continue;
            string strLogoPath = kvp.Value.m_Icon[(int)TEAM_ICON.SIZE_20x20];
            Texture tmp =
            AssetBundleManager.LoadAssetBundleDataNew2(
                "AssetBundle_CYVERA_UITexture_" + strLogoPath,
                "CYVERA_UITexture/" + strLogoPath
                ) as Texture; 
            m_TeamListItem[iIndex].transform.Find("Logo").GetComponent<UITexture>().mainTexture = tmp;

            m_TeamListItem[iIndex].m_Index = kvp.Value.m_UID;
            ++iIndex;
        }
        m_TeamList.Reposition();
    }


    public void SetNextBtn(bool bEnable)
    {
        m_NextBtn.SetActive(bEnable);
    }

    public void SetNickNameExplain(string strExplain, Color TextColor)
    {
        Nick_Explain.text = strExplain;
        Nick_Explain.color = TextColor;
    }

    /// <summary>
    /// Returns false when it handled the back press, by closing the popup or by stepping back from
    /// team select. Otherwise it returns true, including from region select and completion.
    /// </summary>
    public bool OnBack()
    {
		if( m_PopUp.IsShow() )
		{
            m_PopUp.OnExit();
			return false;
		}

        if (m_eState == TEAMCREATE_STATE.TEAMSELECT)
        {
            RegionSelectScene();
            // Next is shown again because team select may have hidden it, and region select needs
            // it to move on.
            SetNextBtn(true);
			return false;
        }
		return true;
		
    }

    public void OnBackBtn(GameObject go)
    {
        OnBack();
    }

	/// <summary>
	/// Region select opens team select, and team select opens the confirmation popup. From
	/// completion, the screen leaves for another scene.
	/// </summary>
	public void OnNextBtn(GameObject go)
	{
        if (m_eState == TEAMCREATE_STATE.REGIONSELECT)
        {
            TeamSelectScene();
        }
        else if (m_eState == TEAMCREATE_STATE.TEAMSELECT)
        {
            ShowCreateCompletePopUp();
        }
        else if (m_eState == TEAMCREATE_STATE.TEAMCREATE_COMPLETE)
        {
            GameUI.ActiveLoadingUI(true);

            // When g_PreLoading is set, both team rates are computed before the single-play menu
            // is pushed; otherwise the preload scene is pushed instead.
            if (GlobalData.g_PreLoading)
            {
                GlobalData.GetLevelManager().m_GameDataStorage.CalcMyTeamRate();
                GlobalData.GetLevelManager().m_GameDataStorage.CalcExerciseTeamRate();

                GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene);

            }
            else
            {
                GlobalData.GetLevelManager().PushScene(GameScene.PreLoadingScene);
            }
        }
	}

    /// <summary>
    /// This validator never changes the typed character. If Next is showing, it hides it and clears
    /// the checked name, so the next check sends the text again.
    /// </summary>
    public char onChangedInputText(String strPrevText, char newChar)
    {
        if (m_NextBtn.activeSelf)
        {
            SetNextBtn(false);
            SetNickNameExplain(BCommonStringTBL.GetStringG(1000007), Color.white);
            m_strTeamNickName = string.Empty;
        }

        return newChar;
    }

    public void OnDuplicationBtn(GameObject go)
    {
        // Empty input is rejected before any other check runs.
        if (m_TeamName.value.Length == 0)
        {
            SetNickNameExplain(BCommonStringTBL.GetStringG(1000006), Color.red);
            SetNextBtn(false);
            return;
        }
        // The same text is only sent once, whether its last check passed or failed, until an edit
        // hides Next after a passed check.
        if (m_strTeamNickName == m_TeamName.value)
        {
            return;
        }
        LANGUAGE eLanguage;
        if (false == Utility.CheckTeamName(m_TeamName.value, out eLanguage))
        {
            m_strTeamNickName = m_TeamName.value;
            SetNickNameExplain(BCommonStringTBL.GetStringG(1000023), Color.red);
            SetNextBtn(false);
            return;
        }
        // The length limits depend on the language that CheckTeamName reports: 2 to 8 characters
        // by default, and 4 to 16 for KOR or ESP. For example, a 3-character KOR name fails, while
        // a 3-character name in another language passes.
        int iMinLen = 2;
        int iMaxLen = 8;
        if (eLanguage == LANGUAGE.KOR || eLanguage == LANGUAGE.ESP)
        {
            iMinLen = 4;
            iMaxLen = 16;
        }
        if (m_TeamName.value.Length < iMinLen || iMaxLen < m_TeamName.value.Length)
        {
            m_strTeamNickName = m_TeamName.value;
            SetNickNameExplain(BCommonStringTBL.GetStringG(1000007), Color.red);
            SetNextBtn(false);
        }
        else
        {
            m_strTeamNickName = m_TeamName.value;
            // The request is sent only when the current game manager is the team-create manager;
            // otherwise the name is recorded and nothing is sent.
            if (GlobalData.GetGameManager().GetClassType() == (int)CLASS_TYPE.CT_TEAMCREATE_SCENE_MGR)
            {
                TeamCreateSceneManager pManager = GlobalData.GetGameManager() as TeamCreateSceneManager;
                pManager.REQ_GAMEACCOUNT_VALIDTEAMNAME(m_strTeamNickName);
                
            }
        }
    }

    /// <summary>
    /// idx indexes m_TeamListItem, so it must be below fifteen; the team UID is read from that slot
    /// rather than from item. The method updates the team name, the ground name and the five ground
    /// info lines, and records the large icon name for later loading.
    /// </summary>
    public void OnTeamSelectChange(int idx, UIDragPanelContents item)
    {
		
        m_SelectTeamID = m_TeamListItem[idx].m_Index;
        
		// The team UID is cast to byte for the name and icon lookups, so it must fit in 0 to 255.
		m_CurTeamName.text = TeamIDTBL.GetFullName((byte)m_SelectTeamID);
        Complete_GroundName.text = BCommonGroundTBL.GetGroundName(BTeamTBL.GetGroundIdx((uint)m_SelectTeamID));
        for (int iRow = 0; iRow < Complete_GroundInfo.Length; iRow++)
        {
            Complete_GroundInfo[iRow].text = BCommonGroundTBL.GetGroundInfo(BTeamTBL.GetGroundIdx((uint)m_SelectTeamID),iRow);
        }

		m_CurrentLogo = TeamIDTBL.GetIconL((byte)m_SelectTeamID);
    }
}
