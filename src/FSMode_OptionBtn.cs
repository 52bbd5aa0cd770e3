/*
 * Drives the friendship-mode options panel, which holds a level list, a pitcher rotation list and
 * a stadium list, with only one list shown at a time under a top panel. Init finds the scene
 * objects by name, wires the buttons, builds one stadium entry per ground table row and hides
 * everything. OnEnter then shows the top panel with all lists closed. Choices are written to the
 * global rotation and ground values and echoed to the parent UI through SetLevel, SetPitchorRot
 * and SetGround.
 */
using UnityEngine;

class FSMode_OptionBtn {
	GameObject m_Top; 
	GameObject m_LevelList;
	GameObject m_PitcherList;
	GameObject m_StadiumList;
	UIToggle m_LevelBtn;
	UIToggle m_PitcherBtn;
	UIToggle m_StadiumBtn;
	/// <summary>
	/// Toggles for rotation slots 1 to 5, stored at indexes 0 to 4 to match the global rotation
	/// values.
	/// </summary>
	UIToggle[] m_PitcherRotBtn = new UIToggle[5];

	FriendShipModeUI m_Parent = null;

	int m_nLevel;
	int m_nStadium;
	/// <summary>
	/// Must run while all the named objects are active, because GameObject.Find does not return
	/// inactive objects; the method deactivates the lists itself at the end.
	/// </summary>
	public void Init( FriendShipModeUI parent)
	{
		m_Top		= GameObject.Find("OptionBtnPanel");
		m_LevelList = GameObject.Find("LevelList");
		m_PitcherList = GameObject.Find("PitcherList");
		m_LevelBtn = GameObject.Find("LevelBtn").GetComponent<UIToggle>();
		m_PitcherBtn = GameObject.Find("PitcherBtn").GetComponent<UIToggle>();
		m_StadiumBtn = GameObject.Find("StadiumBtn").GetComponent<UIToggle>();

		GameObject.Find("LevelBtn").GetComponent<UIButton>().ClickDelegate = OnLevelBtn;
		GameObject.Find("PitcherBtn").GetComponent<UIButton>().ClickDelegate = OnPitcherBtn;
		GameObject.Find("StadiumBtn").GetComponent<UIButton>().ClickDelegate = OnStadiumBtn;
		GameObject.Find("OptionOutBtn").GetComponent<UIImageButton>().onClick = OnOutBtn;

		GameObject.Find("EasyBtn").GetComponent<UIButton>().ClickDelegate = OnEasyBtn;
		GameObject.Find("HardBtn").GetComponent<UIButton>().ClickDelegate = OnHardBtn;
		GameObject.Find("NormalBtn").GetComponent<UIButton>().ClickDelegate = OnNormalBtn;
		
		GameObject.Find("1Btn").GetComponent<UIButton>().ClickDelegate = Pitcher1RotBtn;
		GameObject.Find("2Btn").GetComponent<UIButton>().ClickDelegate = Pitcher2RotBtn;
		GameObject.Find("3Btn").GetComponent<UIButton>().ClickDelegate = Pitcher3RotBtn;
		GameObject.Find("4Btn").GetComponent<UIButton>().ClickDelegate = Pitcher4RotBtn;
		GameObject.Find("5Btn").GetComponent<UIButton>().ClickDelegate = Pitcher5RotBtn;
		
		m_StadiumList = GameObject.Find("Stadium_Grid");
		
		// The same 1Btn to 5Btn objects wired above are looked up again, this time for their
		// toggle components.
		for(int i=0;i<5;i++){
			m_PitcherRotBtn[i] = GameObject.Find((i+1).ToString()+"Btn").GetComponent<UIToggle>();
		}
		// InitGround parents entries under m_StadiumList, so it must come after the Stadium_Grid
		// lookup.
		InitGround();
		m_PitcherList.SetActive(false);
		m_LevelList.SetActive(false);
		m_StadiumList.SetActive(false);
		m_Top.SetActive(false);
		m_Parent = parent;	
	}

	public void OnEnter()
	{
		m_Top.SetActive(true);
		m_PitcherList.SetActive(false);
		m_LevelList.SetActive(false);
		m_StadiumList.SetActive(false);
		m_LevelBtn.Set(false);
		m_PitcherBtn.Set(false);
		m_StadiumBtn.Set(false);
	}

	public void InitGround()
	{
		BCommonGroundTBL groundTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;
			
		System.Collections.Generic.Dictionary<uint, BCommonGround> groundInfo = groundTbl.GetTBL();
		
		foreach(System.Collections.Generic.KeyValuePair<uint, BCommonGround> iter in groundInfo)
		{
			// Each entry stores its ground UID as an int index, which OnSelectStadium gets back as
			// UID and OnStadiumBtn compares with g_PlayGround.
			GameObject nGroundObj = Object.Instantiate(Resources.Load("UI/MLB/FriendShip/Stadium")) as GameObject;
			nGroundObj.transform.parent = m_StadiumList.transform;
			nGroundObj.GetComponent<UIDragPanelContents_Toggle>().m_Index = (int)iter.Value.m_UID;
			nGroundObj.GetComponent<UILabel>().text = iter.Value.m_Name;
			nGroundObj.GetComponent<UIDragPanelContents_Toggle>().onclick = OnSelectStadium;	
		}
		// Asks the grid to lay out the new children on its next update.
		m_StadiumList.GetComponent<UIGrid>().repositionNow = true;
	}

	public void OnExit()
	{
		m_Top.SetActive(false);
	}

	public void OnOutBtn(GameObject go)
	{
		OnExit();
	}

	public void OnLevelBtn()
	{
		m_PitcherList.SetActive(false);
		m_LevelList.SetActive(true);
		m_StadiumList.SetActive(false);
	}

	public void OnPitcherBtn()
	{
		m_PitcherList.SetActive(true);
		// g_HomeRotation holds the slot index 0 to 4 written by the Pitcher buttons, so it selects
		// the matching toggle.
		m_PitcherRotBtn[GlobalData.g_HomeRotation].isChecked = true;
		m_LevelList.SetActive(false);
		m_StadiumList.SetActive(false);
	}


	public void OnStadiumBtn()
	{
		// Sets the entry whose UID equals the current ground; if none matches, no entry is set and
		// the list still opens.
		for(int i=0;i<m_StadiumList.transform.childCount;++i)
		{
			Transform Child = m_StadiumList.transform.GetChild(i);
			if(Child.GetComponent<UIDragPanelContents_Toggle>().m_Index == GlobalData.g_PlayGround)			
			{
				Child.GetComponent<UIDragPanelContents_Toggle>().Set();
				break;
			}
		}
		m_PitcherList.SetActive(false);
		m_LevelList.SetActive(false);
		m_StadiumList.SetActive(true);
	}

	public void OnEasyBtn()
	{
		// Levels are numbered 0 easy, 1 hard, 2 normal, which is not difficulty order.
		m_nLevel = 0;
		m_Parent.SetLevel("EASY");		
	}

	public void OnHardBtn()
	{
		m_nLevel = 1;
		m_Parent.SetLevel("HARD");
	}

	public void OnNormalBtn()
	{
		m_nLevel = 2;
		m_Parent.SetLevel("NORMAL");
	}

	/// <summary>
	/// Each rotation button gives home and away the same zero-based slot and shows it one-based:
	/// the second button stores 1 and shows 2SP.
	/// </summary>
	public void Pitcher1RotBtn()
	{
		GlobalData.g_HomeRotation = 0;
		GlobalData.g_AwayRotation = 0;
		m_Parent.SetPitchorRot(1);
	}

	public void Pitcher2RotBtn()
	{
		GlobalData.g_HomeRotation = 1;
		GlobalData.g_AwayRotation = 1;
		m_Parent.SetPitchorRot(2);
	}

	public void Pitcher3RotBtn()
	{
		GlobalData.g_HomeRotation = 2;
		GlobalData.g_AwayRotation = 2;
		m_Parent.SetPitchorRot(3);
	}

	public void Pitcher4RotBtn()
	{
		GlobalData.g_HomeRotation = 3;
		GlobalData.g_AwayRotation = 3;
		m_Parent.SetPitchorRot(4);
	}

	public void Pitcher5RotBtn()
	{
		GlobalData.g_HomeRotation = 4;
		GlobalData.g_AwayRotation = 4;
		m_Parent.SetPitchorRot(5);
	}

	public void OnSelectStadium(int UID)	
	{
		BCommonGroundTBL groundTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;

		
		BCommonGround groundInfo;
		// The return value is ignored, so only the null check below guards against a UID that
		// gives no row.
		groundTbl.FindFromTBL((uint)UID, out groundInfo );

		if(groundInfo == null)
			return;

		m_Parent.SetGround(groundInfo.m_Name);
		// The label and the global ground change together, and only when the ground row exists.
		GlobalData.g_PlayGround = (uint)UID;
	}

}
