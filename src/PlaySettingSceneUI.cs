/*
 * Builds the play settings screen. Initialize loads the common string table and runs
 * UIAdjustTool.LoadUIInfo. AttachUI then looks up each widget by object name and sets the starting
 * visibility for league, network battle or normal play. Afterwards, callers toggle and label the
 * play-level and insurance buttons and switch each pitcher slot between its random image and its
 * name tag. Several setters here have empty bodies and change nothing.
 */
using UnityEngine;

public class PlaySettingSceneUI : SceneUI
{
    private GameObject m_GroundBackBoard;
    private GameObject m_GroundName;
    private GameObject m_GroundNumOfSeet;
    private GameObject m_GroundCenterDis;
    private GameObject m_GroundSideDis;
    private GameObject m_GroundFenceHeight;
    private GameObject m_GroundHometeam1;
    private GameObject m_GroundHometeam2;
    private GameObject m_TypeSelectDesciption;


    private GameObject m_PlayLevelBtn;
    private GameObject m_PlayLevelBtnTextLeft;
    private GameObject m_PlayLevelBtnTextRight;

    private GameObject m_InsuranceButton;
    private GameObject m_InsuranceButtonTextLeft;
    private GameObject m_InsuranceButtonTextRight;

    private GameObject m_HomePitcherRandom;	// 홈 팀의 투수 랜덤인 경우
    private GameObject m_AwayPitcherRandom;	// 원정 팀의 투수 랜덤인 경우

    private GameObject m_HomePitcherNameTag;
    private GameObject m_HomePitcherNameTag_Grade;
    private GameObject m_HomePitcherNameTag_Kind;
    private GameObject m_HomePitcherNameTag_Name;

    private GameObject m_AwayPitcherNameTag;
    private GameObject m_AwayPitcherNameTag_Grade;
    private GameObject m_AwayPitcherNameTag_Kind;
    private GameObject m_AwayPitcherNameTag_Name;

    private GameObject m_HomePitcherUIGroup;			//홈 팀의 투수임명 UI 그룹
    private GameObject m_AwayPitcherUIGroup;			//원정 팀의 투수임명 UI 그룹

    private GameObject m_HomePitcherRandomImg;   //홈 팀의 투수가 랜덤일때의 이미지 tex
    private GameObject m_AwayPitcherRandomImg;   //원정 팀의 투수가 랜덤일때의 이미지 tex

    // 인터넷대전 투수의 체력 (무료 이벤트 표기)
    private GameObject m_HomePitcherStamina;
    private GameObject m_AwayPitcherStamina;

    private GameObject m_Point1;
    private GameObject m_Point3;
    private GameObject m_Point5;
    private GameObject m_Point10;    

    /// <summary>
    /// Assigned in Initialize before any label is written; supplies the table text for the
    /// play-level and insurance button labels.
    /// </summary>
    BCommonStringTBL m_CommonStringTBL;
    
    public PlaySettingSceneUI()
    {
    }

    public override int GetClassType() { return (int)CLASS_TYPE.CT_SCENE_UI; }

    // Use this for initialization
    void Start()
    {

    }


    /// <summary>
    /// Every lookup happens before any SetActive(false) call in this method, so the hiding done
    /// below cannot affect the lookups; GameObject.Find returns only active objects.
    /// </summary>
    void AttachUI()
    {
        m_GroundBackBoard = GameObject.Find("GroundBackBoard");
        m_GroundName = GameObject.Find("GroundName");
        m_GroundNumOfSeet = GameObject.Find("NumOfSeet");
        m_GroundCenterDis = GameObject.Find("InfoCenterDis");
        m_GroundSideDis = GameObject.Find("InfoSideDis");
        m_GroundFenceHeight = GameObject.Find("InfoFenceHeight");
        m_GroundHometeam1 = GameObject.Find("GroundHometeam1");
        m_GroundHometeam2 = GameObject.Find("GroundHometeam2");

        m_PlayLevelBtn = GameObject.Find("PlaylevelBtn");
        m_PlayLevelBtnTextLeft = GameObject.Find("PlaylevelBtnTextLeft");
        m_PlayLevelBtnTextRight = GameObject.Find("PlaylevelBtnTextRight");

        m_InsuranceButton = GameObject.Find("InsuranceBtn");
        m_InsuranceButtonTextLeft = GameObject.Find("InsuranceBtnTextLeft");
        m_InsuranceButtonTextRight = GameObject.Find("InsuranceBtnTextRight");

        m_TypeSelectDesciption = GameObject.Find("TypeSelectDesciption");

        m_HomePitcherRandom = GameObject.Find("HomePitcherRandom");
        m_AwayPitcherRandom = GameObject.Find("AwayPitcherRandom");

        m_HomePitcherNameTag = GameObject.Find("HomePitcherNameTag");
        m_HomePitcherNameTag_Grade = GameObject.Find("HomePitcherGradeText");
        m_HomePitcherNameTag_Kind = GameObject.Find("HomePitcherKind");
        m_HomePitcherNameTag_Name = GameObject.Find("HomePitcherName");

        m_AwayPitcherNameTag = GameObject.Find("AwayPitcherNameTag");
        m_AwayPitcherNameTag_Grade = GameObject.Find("AwayPitcherGradeText");
        m_AwayPitcherNameTag_Kind = GameObject.Find("AwayPitcherKind");
        m_AwayPitcherNameTag_Name = GameObject.Find("AwayPitcherName");

        m_HomePitcherUIGroup = GameObject.Find("HomePitcherUIGroup");
        m_AwayPitcherUIGroup = GameObject.Find("AwayPitcherUIGroup");

        m_HomePitcherRandomImg = GameObject.Find("HomePitcherRandomImg");
        m_AwayPitcherRandomImg = GameObject.Find("AwayPitcherRandomImg");

        m_Point1 = GameObject.Find("Point1");
        m_Point3 = GameObject.Find("Point3");
        m_Point5 = GameObject.Find("Point5");
        m_Point10 = GameObject.Find("Point10");

        m_HomePitcherStamina = GameObject.Find("HomePitcherStamina");
        m_AwayPitcherStamina = GameObject.Find("AwayPitcherStamina");

        // A local fetch of the same table Initialize stores; it is used only for the network
        // battle pitcher label below.
        var commonTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        // The points, stamina bars and random images all start hidden; the mode branches below
        // re-enable only the ones they need.
        m_Point1.SetActive(false);
        m_Point3.SetActive(false);
        m_Point5.SetActive(false);
        m_Point10.SetActive(false);

        m_HomePitcherStamina.SetActive(false);
        m_AwayPitcherStamina.SetActive(false);

        m_HomePitcherRandomImg.SetActive(false);
        m_AwayPitcherRandomImg.SetActive(false);

        // 기본적으로 리그버튼 그룹 off, 노말버튼 on
        if ( GlobalData.g_bLeagueMode ) // is league mode.
        {
            GameObject.Find("LeagueButtonGroup").SetActive(true);
            GameObject.Find("GroundNextBtn").SetActive(false);
            GameObject.Find("GroundPrevBtn").SetActive(false);
            GameObject.Find("NormalButtonGroup").SetActive(false);
            
            // 선택사항 테스트 할때 자동플레이 버튼 안보이게..
            if ( Application.isEditor == false )
            {
                GameObject.Find("AutoPlayButton").SetActive(false);
            }
        }
        else if( GlobalData.g_bNetworkBattleMode ) // is network battle mode.
        {
            GameObject.Find("GroundNextBtn").SetActive(false);
            GameObject.Find("GroundPrevBtn").SetActive(false);
            GameObject.Find("LeagueButtonGroup").SetActive(false);
            GameObject.Find("NormalButtonGroup").SetActive(true);

            // In network battle, the player's own side shows its pitcher stamina, and the opposing
            // side shows the random pitcher image. The player's pitcher label is replaced with
            // string 220615 from the table.
            if(GlobalData.IsMyHomeGround())
            {
                this.m_HomePitcherStamina.SetActive(true);
                this.m_AwayPitcherRandomImg.SetActive(true);

                // (무료 입장 글씨 넣기)
                GameObject.Find("HomePitcher").GetComponent<UILabel>().text = commonTable.GetString(220615);
            }
            else
            {
                this.m_AwayPitcherStamina.SetActive(true);
                this.m_HomePitcherRandomImg.SetActive(true);

                // (무료 입장 글씨 넣기)
                GameObject.Find("AwayPitcher").GetComponent<UILabel>().text = commonTable.GetString(220615);
            }
            
        }
        else
        {
            // Normal play is the only mode that shows the ground previous and next buttons.
            GameObject.Find("LeagueButtonGroup").SetActive(false);
            GameObject.Find("GroundNextBtn").SetActive(true);
            GameObject.Find("GroundPrevBtn").SetActive(true);
            GameObject.Find("NormalButtonGroup").SetActive(true);
        }

    }

    /// true면 Away만, false면 Home만 off 시킨다.
    public void SetPitcherUIGroupOnOff(bool bMyHome)
    {
        if (bMyHome == true)
        {
            this.m_AwayPitcherUIGroup.SetActive(false);
        }
        else
        {
            this.m_HomePitcherUIGroup.SetActive(false);
        }
    }

    /// <summary>
    /// Order matters here: the string table must be set and AttachUI must have found the label
    /// objects before the two text setters run, because those setters use both. This method always
    /// returns true.
    /// </summary>
    public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
    {
        this.m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        UIAdjustTool cAdjust = new UIAdjustTool();
        cAdjust.LoadUIInfo();

        this.AttachUI();

        // The screen starts with the play level labelled NORMAL and insurance labelled OFF.
        this.SetPlayLevelBtnText(false);
        this.SetInsuranceButtonText(false);

        // Network battle hides the play-level button together with both of its labels.
        if(GlobalData.g_bNetworkBattleMode == true)
        {
            this.SetPlayLevelBtn(false);
        }

        return true;
    }

    public override void Destroy()
    {
    }

    /// <summary>
    /// Handles no UI function and reports success for every request.
    /// </summary>
    public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
    {
        return true;
    }


    // Update is called once per frame
    public override void Update()
    {
    }

    public void SetGroundInfo(string StadiumImg, int String1, int String2, int String3, int String4, int String5,
                              string Hometeam1, string Hometeam2)
    {
    }


    public void SetGameTypeDescripstion(eGAME_PLAY_TYPE type)
    {
    }

    /// <summary>
    /// The button and its two labels always switch together.
    /// </summary>
    public void SetPlayLevelBtn(bool bActive)
    {
        this.m_PlayLevelBtn.SetActive(bActive);
        this.m_PlayLevelBtnTextLeft.SetActive(bActive);
        this.m_PlayLevelBtnTextRight.SetActive(bActive);
    }

    public int GetPlayLevelBtnState()
    {
        int state =  0;
        return state;
    }

    public void SetPlayLevelBtnState(int state)
    {
    }

    /// <summary>
    /// Both branches give the left label the same table string, 220275; only the right label
    /// changes between HARD and NORMAL.
    /// </summary>
    public void SetPlayLevelBtnText(bool bHard)
    {
        if (bHard == true)
        {
            this.m_PlayLevelBtnTextLeft.GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220275);
            this.m_PlayLevelBtnTextRight.GetComponent<UILabel>().text = "HARD";
        }
        else
        {
            this.m_PlayLevelBtnTextLeft.GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220275);
            this.m_PlayLevelBtnTextRight.GetComponent<UILabel>().text = "NORMAL";
        }
    }

    /// <summary>
    /// Shows or hides the insurance button and both of its labels as one unit.
    /// </summary>
    public void SetInsuranceButton(bool bActive)
    {
        this.m_InsuranceButton.SetActive(bActive);
        this.m_InsuranceButtonTextLeft.SetActive(bActive);
        this.m_InsuranceButtonTextRight.SetActive(bActive);
    }

    public void SetInsuranceButtonState(int state)
    {
    }

   

    /// <summary>
    /// The right label always shows table string 220347; only the left label switches between ON
    /// and OFF.
    /// </summary>
    public void SetInsuranceButtonText(bool bUse)
    {
        if (bUse == true)
        {
            this.m_InsuranceButtonTextLeft.GetComponent<UILabel>().text = "ON";
            this.m_InsuranceButtonTextRight.GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220347);
        }
        else
        {
            this.m_InsuranceButtonTextLeft.GetComponent<UILabel>().text = "OFF";
            this.m_InsuranceButtonTextRight.GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220347);
        }
    }

    public void ShowUseItemPopup(bool show)
    {
    }
    
    public void SetUseItemTitle(string text)
    {
    }
    public void SetUseItemDesc(string text)
    {
    }
    public void SetUseItemWarning(string text)
    {
        
    }
    public void SetUseItemName(string text)
    {
    }
    public void SetUseItemCount(string text)
    {
    }
    public void SetUseItemEnableOKButton(bool enable)
    {
    }


    /// <summary>
    /// The random marker and the name tag are set opposite to each other, so exactly one of them is
    /// visible after each call.
    /// </summary>
    public void HomePitcherRandomOnOff(bool bOn)
    {
        this.m_HomePitcherRandom.SetActive(bOn);
        this.m_HomePitcherNameTag.SetActive(!bOn);
    }

    /// <summary>
    /// Applies the same rule to the away slot: turning random on hides the away name tag, and
    /// turning it off shows the tag again.
    /// </summary>
    public void AwayPitcherRandomOnOff(bool bOn)
    {
        this.m_AwayPitcherRandom.SetActive(bOn);
        this.m_AwayPitcherNameTag.SetActive(!bOn);
    }

    public void SetHomePitcherNameTag(string strGrade, string strKindTex, string strName)
    {
    }

    public void SetAwayPitcherNameTag(string strGrade, string strKindTex, string strName)
    {
    }

    public void SetHomeTeamPitcherStamina(float fValue)
    {
    }

    public void SetAwayTeamPitcherStamina(float fValue)
    {
    }
}
