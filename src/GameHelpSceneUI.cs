/*
 * Fills the help scene's labels and scrolling lists from the common string table and runs a
 * crossfade between two staff-roll background images. Initialize loads layout info, then AttachUI
 * finds the scene objects, sets button and version labels and adds the help and staff rows in
 * display order. UpdateStaffBackGround is a timed state machine over BACKGROUND_CHANGE_SEQ;
 * SetBackGroundChangeSeq enters each phase and restarts m_BackGroundChangeTimer. NextBackGround1
 * and NextBackGround2 share one texture counter, so the two images take turns loading successive
 * textures.
 */
using System;
using UnityEngine;

public class GameHelpSceneUI
{

    /// <summary>
    /// Phases of the background crossfade. The cycle runs NONE_TO_FIRST once, then FIRST_ACTIVE,
    /// FIRST_TO_SECOND, SECOND_ACTIVE, SECOND_TO_FIRST and back to FIRST_ACTIVE.
    /// </summary>
    public enum BACKGROUND_CHANGE_SEQ
    {
        eBCS_FIRST_NONE = -1,
        eBCS_NONE_TO_FIRST = 0,
        eBCS_FIRST_ACTIVE = 1,
        eBCS_FIRST_TO_SECOND = 2,
        eBCS_SECOND_ACTIVE = 3,
        eBCS_SECOND_TO_FIRST = 4
    }

    //	내부 member
    GameObject m_BackGroundImg1;
    GameObject m_BackGroundImg2;
    /// <summary>
    /// Time.time at which the current phase began. SetBackGroundChangeSeq and
    /// SetBackGroundTimerReset both overwrite it, and UpdateStaffBackGround measures each phase
    /// from it.
    /// </summary>
    float m_BackGroundChangeTimer = 0.0f;
    /// <summary>
    /// Texture number shared by both images. Each NextBackGround call advances it and wraps past 8
    /// back to 1.
    /// </summary>
    int m_CurBackGround = 0;
    /// <summary>
    /// FIRST_NONE has no case in UpdateStaffBackGround, so nothing animates until a phase is set;
    /// AttachUI sets NONE_TO_FIRST.
    /// </summary>
    BACKGROUND_CHANGE_SEQ m_BackGroundChangeSeq = BACKGROUND_CHANGE_SEQ.eBCS_FIRST_NONE;

    GameObject HelpGroup;
    GameObject HelpStringList;
    GameObject FAQGroup;
    GameObject StaffGroup;
    GameObject StaffStringList;
    UIButton StaffRollCompanyLogo;

    public GameHelpSceneUI()
    {

    }

    /// <summary>
    /// Layout info is loaded before AttachUI looks up and fills the scene objects.
    /// </summary>
    public void Initialize()
    {
        UIAdjustTool	sUIAdjustTool	=	new UIAdjustTool();
        sUIAdjustTool.LoadUIInfo();

        // Attach UI	
        AttachUI();
    }
    
    /// <summary>
    /// Expects every named object to exist in the scene and a level manager to be registered in
    /// GlobalData. GameObject.Find returns null for a missing name, and the chained GetComponent
    /// and table calls would then fail.
    /// </summary>
    void AttachUI() {
        HelpGroup = GameObject.Find("HelpGroup");
        HelpStringList = GameObject.Find("HelpStringList");
        FAQGroup = GameObject.Find("FAQGroup");
        StaffGroup = GameObject.Find("StaffGroup");
        StaffStringList = GameObject.Find("StaffStringList");
        m_BackGroundImg1 = GameObject.Find("StaffBackGround1");
        m_BackGroundImg2 = GameObject.Find("StaffBackGround2");
       	// The counter starts at 0, so image 1 gets texture 1 and image 2 gets texture 2 here.
       	NextBackGround1();
       	NextBackGround2();
		// Both images start transparent and the phase timer is set to now. The manager keeps
		// resetting this timer during its 3.0–4.5 s window, so the fade-in counts from that point.
		SetBackGroundChangeSeq(BACKGROUND_CHANGE_SEQ.eBCS_NONE_TO_FIRST);

        BCommonStringTBL pCommonStringTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		// Each of the three button labels takes its text from the common string table by ID.
		UILabel Text1Label = GameObject.Find("1ButtonText").GetComponent<UILabel>();
		Text1Label.text = pCommonStringTable.GetString(220557);

		UILabel Text2Label = GameObject.Find("2ButtonText").GetComponent<UILabel>();
		Text2Label.text = pCommonStringTable.GetString(220558);

		UILabel Text3Label = GameObject.Find("3ButtonText").GetComponent<UILabel>();
		Text3Label.text = pCommonStringTable.GetString(220559);

		// How to play
		AddStringToList(HelpStringList, pCommonStringTable.GetString(220367), -1, 50);
		AddStringToList(HelpStringList, " ");
		AddStringToList(HelpStringList, pCommonStringTable.GetString(220368));
		AddStringToList(HelpStringList, pCommonStringTable.GetString(220369));
		AddStringToList(HelpStringList, pCommonStringTable.GetString(220370));
		AddStringToList(HelpStringList, pCommonStringTable.GetString(220371));
		AddStringToList(HelpStringList, pCommonStringTable.GetString(220372));
		AddStringToList(HelpStringList, pCommonStringTable.GetString(220373));
		AddStringToList(HelpStringList, pCommonStringTable.GetString(220374));
		AddStringToList(HelpStringList, " ");
		AddStringToList(HelpStringList, " ");

		AddStringToList(HelpStringList, pCommonStringTable.GetString(220375), -1, 50);
		AddStringToList(HelpStringList, " ");
		AddStringToList(HelpStringList, pCommonStringTable.GetString(220376));
		AddStringToList(HelpStringList, " ");
		AddStringToList(HelpStringList, " ");

		AddStringToList(HelpStringList, pCommonStringTable.GetString(220400), -1, 50);
		AddStringToList(HelpStringList, " ");
		AddStringToList(HelpStringList, pCommonStringTable.GetString(220540));
		AddStringToList(HelpStringList, pCommonStringTable.GetString(220541));
		AddStringToList(HelpStringList, " ");
		
		AddStringToList(HelpStringList, pCommonStringTable.GetString(220401));
		AddStringToList(HelpStringList, pCommonStringTable.GetString(220402));
		AddStringToList(HelpStringList, pCommonStringTable.GetString(220403));
		AddStringToList(HelpStringList, pCommonStringTable.GetString(220404));

		AddStringToList(HelpStringList, " ");
		AddStringToList(HelpStringList, " ");

		AddStringToList(HelpStringList, " ");
		AddStringToList(HelpStringList, pCommonStringTable.GetString(220450));

		// The Korean locale uses one pair of string IDs and every other language uses the other
		// pair. In both cases the first string is a format string that receives
		// GlobalData.g_VersionName.
		if( UnityToApp.getLanguage() == "ko_KR" ){
			string strVersion = string.Format(pCommonStringTable.GetString(220545), GlobalData.g_VersionName);
			UILabel Text2Label_1 = GameObject.Find("Text2_1").GetComponent<UILabel>();
			Text2Label_1.text = strVersion;
			UILabel Text2Label_2 = GameObject.Find("Text2_2").GetComponent<UILabel>();
			Text2Label_2.text = pCommonStringTable.GetString(220366);
		} else {
			string strVersion = string.Format(pCommonStringTable.GetString(220546), GlobalData.g_VersionName);
			UILabel Text2Label_1 = GameObject.Find("Text2_1").GetComponent<UILabel>();
			Text2Label_1.text = strVersion;
			UILabel Text2Label_2 = GameObject.Find("Text2_2").GetComponent<UILabel>();
			Text2Label_2.text = pCommonStringTable.GetString(220457);
		}
		UILabel Text2Label_3 = GameObject.Find("Text2_3").GetComponent<UILabel>();
		// The label shows the device UUID from UnityToApp after a fixed prefix.
		Text2Label_3.text = "CS code: " + UnityToApp.getUUID().ToString();
		
		// START STAFF ROLL
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");

		// The logo prefab is instantiated from Resources at this point in the sequence, and its
		// layout is loaded from the named UI info object.
		GameObject pGarlaniaLogo = UnityEngine.Object.Instantiate(Resources.Load("UI/GarlaniaLogo")) as GameObject;
		UIAdjustTool	pGarlaniaLogo_UIAdjust = new UIAdjustTool();
		pGarlaniaLogo_UIAdjust.LoadUIInfoInObject("GarlaniaLogo_UIInfo", pGarlaniaLogo);

		AddStringToList(StaffStringList, " ");

        AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		
		
		
		// The top heading uses align 1 and size 60 with the default colour type.
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290001)	,1,60);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		
		

		// Each staff section follows one shape. The section title uses align 1, size 50 and colour
		// type 1. Each group title uses align 2, size 40 and colour type 2. Names use align 2,
		// size 40 and colour type -1, each padded with fifteen trailing spaces.
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290002),1,50,1);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290003)+"               ",2,40,2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290004)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290005)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290006)+"               ",2,40,-1);



		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290007)+"               ",2,40,2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290008)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290009)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290010)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290011)+"               ",2,40,-1);


		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290012)+"               ",2,40,2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290013)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290014)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290015)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290016)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290017)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290018)+"               ",2,40,-1);

		
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290019)+"               ",2,40,2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290020)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290021)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290022)+"               ",2,40,-1);

		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290023)+"               ",2,40,2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290024)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290025)+"               ",2,40,-1);

		
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290026)+"               ",2,40,2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290027)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290028)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290029)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290030)+"               ",2,40,-1);
		


		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		// The next section repeats the title, group and name shape, preceded by four single-space
		// rows.
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290031),1,50,1);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290032)+"               ",2,40,2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290033)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290034)+"               ",2,40,-1);

		
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290035)+"               ",2,40,2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290036)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290037)+"               ",2,40,-1);


		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290038)+"               ",2,40,2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290039)+"               ",2,40,-1);
		// IDs need not be in numeric order; rows appear in call order, so 290087 follows 290039
		// here.
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290087)+"               ",2,40,-1);


		
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290040)+"               ",2,40,2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290041)+"               ",2,40,-1);

		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290042),1,50,1);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290043)+"               ",2,40,2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290044)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290045)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290046)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290047)+"               ",2,40,-1);

		
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290048)+"               ",2,40,2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290049)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290050)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290051)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290052)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290053)+"               ",2,40,-1);
		// 290089 is placed last in this group by call order.
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290089)+"               ",2,40,-1);


		
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290054)+"               ",2,40,2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290055)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290056)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290057)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290058)+"               ",2,40,-1);



		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290059)+"               ",2,40,2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290060)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290061)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290062)+"               ",2,40,-1);


		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290063)+"               ",2,40,2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290064)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290065)+"               ",2,40,-1);
		// The group continues with 290082 to 290086 after 290065, again in call order.
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290082)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290083)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290084)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290085)+"               ",2,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290086)+"               ",2,40,-1);

		
		
		
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		// In this last section the entries use align 1 and size 40 with no trailing padding,
		// instead of the align 2 group layout used above.
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290066),1,50,1);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290067),1,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290068),1,40,-1);


		AddStringToList(StaffStringList, pCommonStringTable.GetString(290069),1,40,-1);


		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290070),1,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290071),1,40,-1);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290072),1,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290073),1,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290074),1,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290088),1,40,-1);

		AddStringToList(StaffStringList, " ");


		// The sign prefab is instantiated from Resources and positioned from its own UI info
		// object, like the logo earlier.
		GameObject pCEOSign = UnityEngine.Object.Instantiate(Resources.Load("UI/CEOSign")) as GameObject;
		UIAdjustTool	pSignUIAdjust = new UIAdjustTool();
		pSignUIAdjust.LoadUIInfoInObject("CEOSign_UIInfo", pCEOSign);

		// These two lines are padded with twenty-three trailing spaces rather than the fifteen
		// used in the groups above.
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290075)+"                       ",2,40,-1);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");


		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290076)+"                       ",2,40,-1);
		AddStringToList(StaffStringList, " ");


		AddStringToList(StaffStringList, pCommonStringTable.GetString(290077),1,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290078),1,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290079),1,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290080),1,40,-1);
		AddStringToList(StaffStringList, pCommonStringTable.GetString(290081),1,40,-1);

		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");


		// The calls run in the order 3, 1, 2, 1, so the last index passed is 1.
		SetContentsIdx(3);

		SetContentsIdx(1);
		SetContentsIdx(2);
		SetContentsIdx(1);

	}	
	
	/// <summary>
	/// Defaults: align -1, size 0 and colour type -1. Callers pass a single space as str to add an
	/// empty row.
	/// </summary>
	void AddStringToList(GameObject List, string str, int align = -1, int size = 0, int colorType=-1)	{
	}

	void Start() {

	}

	void Update() {

	}

	/// <summary>
	/// Receives elapsed staff-roll time divided by 2.5 from the manager, which can reach about 1.2.
	/// </summary>
	public void UpdateStaffRollLogo(float fAlpha) {

	}

	/// <summary>
	/// Called each frame once the staff roll is past 4.5 s. Timing: a 3 s fade-in, then a repeating
	/// 14 s cycle of 5 s hold, 2 s fade to image 2, 5 s hold and 2 s fade back to image 1.
	/// </summary>
	public void UpdateStaffBackGround()	{
		float fElapsedTime = Time.time - m_BackGroundChangeTimer;
		switch(m_BackGroundChangeSeq) {
		case BACKGROUND_CHANGE_SEQ.eBCS_NONE_TO_FIRST:
			// Alpha is elapsed/3; for example, 1.5 s gives 0.5. It can pass 1 on the last frame,
			// and entering FIRST_ACTIVE then sets it to exactly 1.
			m_BackGroundImg1.GetComponent<UIButton>().Color = new Color(1.0f,1.0f,1.0f,fElapsedTime/3.0f);
			if (fElapsedTime > 3.0f)
				SetBackGroundChangeSeq(BACKGROUND_CHANGE_SEQ.eBCS_FIRST_ACTIVE);
			break;
		case BACKGROUND_CHANGE_SEQ.eBCS_FIRST_ACTIVE:
			// Holds image 1 for 5 s. No colour changes here; entering this phase already made
			// image 1 opaque.
			if (fElapsedTime > 5.0f)
				SetBackGroundChangeSeq(BACKGROUND_CHANGE_SEQ.eBCS_FIRST_TO_SECOND);
			break;
		case BACKGROUND_CHANGE_SEQ.eBCS_FIRST_TO_SECOND:
			// Image 2 fades in over 2 s above an opaque image 1. For example, 1 s gives alpha 0.5.
			m_BackGroundImg2.GetComponent<UIButton>().Color = new Color(1.0f,1.0f,1.0f,fElapsedTime/2.0f);
			if (fElapsedTime > 2.0f)
				SetBackGroundChangeSeq(BACKGROUND_CHANGE_SEQ.eBCS_SECOND_ACTIVE);
			break;
		case BACKGROUND_CHANGE_SEQ.eBCS_SECOND_ACTIVE:
			if (fElapsedTime > 5.0f)
				SetBackGroundChangeSeq(BACKGROUND_CHANGE_SEQ.eBCS_SECOND_TO_FIRST);
			break;
		case BACKGROUND_CHANGE_SEQ.eBCS_SECOND_TO_FIRST:
			// Image 1 fades back in over 2 s. Its texture was loaded when SECOND_ACTIVE began.
			m_BackGroundImg1.GetComponent<UIButton>().Color = new Color(1.0f,1.0f,1.0f,fElapsedTime/2.0f);
			if (fElapsedTime > 2.0f)
				SetBackGroundChangeSeq(BACKGROUND_CHANGE_SEQ.eBCS_FIRST_ACTIVE);
			break;
		}
	}
	
	public void SetContentsIdx(uint idx) {

	}
	
	/// <summary>
	/// Called each frame alongside UpdateStaffBackGround once the staff roll is past 4.5 s.
	/// </summary>
	public void UpdateSteffRollScroll() {

	}

	/// <summary>
	/// Advances the shared counter and loads the matching texture into image 1. For example, a
	/// counter of 8 becomes 9, wraps to 1, and loads Staff_Background1.
	/// </summary>
	private void NextBackGround1() {
		m_CurBackGround++;
		if (m_CurBackGround > 8)
			m_CurBackGround = 1;
		m_BackGroundImg1.GetComponent<UIButton>().SetTexture(Resources.Load("UITexture/Staff_Background" + m_CurBackGround.ToString()) as Texture2D);
	}
	
	/// <summary>
	/// Uses the same counter as NextBackGround1, so the two images step through textures in turn.
	/// After AttachUI the counter is 2; the first FIRST_ACTIVE loads 3 into image 2, the next
	/// SECOND_ACTIVE loads 4 into image 1, and so on.
	/// </summary>
	private void NextBackGround2() {
		m_CurBackGround++;
		if (m_CurBackGround > 8)
			m_CurBackGround = 1;
		m_BackGroundImg2.GetComponent<UIButton>().SetTexture(Resources.Load("UITexture/Staff_Background" + m_CurBackGround.ToString()) as Texture2D);
	}
	
	/// <summary>
	/// Restarts the phase timer without changing the phase.
	/// </summary>
	public void SetBackGroundTimerReset() {
		m_BackGroundChangeTimer = Time.time;
	}
	
	/// <summary>
	/// Entering any phase restarts the timer. NONE_TO_FIRST, FIRST_ACTIVE and SECOND_ACTIVE also
	/// set colours and depths; the two fade phases keep whatever the previous phase set.
	/// </summary>
	public void SetBackGroundChangeSeq(BACKGROUND_CHANGE_SEQ eSeq) {
		m_BackGroundChangeSeq = eSeq;
		m_BackGroundChangeTimer = Time.time;
		switch(m_BackGroundChangeSeq) {
		case BACKGROUND_CHANGE_SEQ.eBCS_NONE_TO_FIRST:
			m_BackGroundImg1.GetComponent<UIButton>().Color = new Color(1.0f,1.0f,1.0f,0.0f);
			m_BackGroundImg2.GetComponent<UIButton>().Color = new Color(1.0f,1.0f,1.0f,0.0f);
			// The image shown fully is placed at z 0.5 and the other at z 0.0. The two active
			// phases swap these depths.
			m_BackGroundImg1.transform.localPosition = new Vector3(m_BackGroundImg1.transform.localPosition.x,m_BackGroundImg1.transform.localPosition.y,0.5f);
			m_BackGroundImg2.transform.localPosition = new Vector3(m_BackGroundImg2.transform.localPosition.x,m_BackGroundImg2.transform.localPosition.y,0.0f);
			break;
		case BACKGROUND_CHANGE_SEQ.eBCS_FIRST_ACTIVE:
			m_BackGroundImg1.GetComponent<UIButton>().Color = new Color(1.0f,1.0f,1.0f,1.0f);
			m_BackGroundImg2.GetComponent<UIButton>().Color = new Color(1.0f,1.0f,1.0f,0.0f);
			m_BackGroundImg1.transform.localPosition = new Vector3(m_BackGroundImg1.transform.localPosition.x,m_BackGroundImg1.transform.localPosition.y,0.5f);
			m_BackGroundImg2.transform.localPosition = new Vector3(m_BackGroundImg2.transform.localPosition.x,m_BackGroundImg2.transform.localPosition.y,0.0f);
			// Loads the next texture into image 2 while it is transparent, so it is ready for the
			// fade to image 2.
			this.NextBackGround2();
			break;
		case BACKGROUND_CHANGE_SEQ.eBCS_SECOND_ACTIVE:
			m_BackGroundImg1.GetComponent<UIButton>().Color = new Color(1.0f,1.0f,1.0f,0.0f);
			m_BackGroundImg2.GetComponent<UIButton>().Color = new Color(1.0f,1.0f,1.0f,1.0f);
			m_BackGroundImg1.transform.localPosition = new Vector3(m_BackGroundImg1.transform.localPosition.x,m_BackGroundImg1.transform.localPosition.y,0.0f);
			m_BackGroundImg2.transform.localPosition = new Vector3(m_BackGroundImg2.transform.localPosition.x,m_BackGroundImg2.transform.localPosition.y,0.5f);
			// Loads the next texture into image 1 while it is transparent, ready for
			// SECOND_TO_FIRST.
			this.NextBackGround1();
			break;
		}
	}
}
