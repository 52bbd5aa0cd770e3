/*
 * Drives the option screen. AttachUI, run once from Initialize, looks up its widgets by scene
 * name, wires the click handlers, fills in localized text and marks the saved language. Language
 * buttons go through SetLang, which edits the shared game config in GlobalData and reloads the
 * string table; in this class the config is written to storage only in OnBack. Reset buttons check
 * league state and owned item counts, then open popups whose confirm callbacks either run on the
 * GameOptionSceneManager held in m_Manager or jump to the shop. The credit, introduction and help
 * popups are built on first use and then reused, and the report button uploads a local log over
 * FTP.
 */
using System;
using UnityEngine;

public class GameOptionSceneUI : SceneUI
{
	/// <summary>
	/// Set by Initialize through an as-cast, so it is null if the manager passed in is not a
	/// GameOptionSceneManager; the reset confirm callbacks dereference it.
	/// </summary>
	private GameOptionSceneManager		m_Manager; 

	private UIImageButton				m_ResetLeagueBtn;
	private UIImageButton				m_ResetTeamBtn;
	private UIImageButton				m_ResetLeagueGoalBtn;
	private UIImageButton				m_LocalCancelBtn;
	private UIToggle 					m_PushAlarmToggleBtn;
	private UIToggle 					m_VibrationToggleBtn;
	private UIToggle 					m_LowQualityToggleBtn;
	private UIToggle 					m_BGMToggleBtn;	
	private UIToggle 					m_SoundEffectToggleBtn;
	private UIToggle 					m_LocalBtn;
	/// <summary>
	/// Indexed directly by the stored m_Lang value, as AttachUI and SetLang both do, and filled in
	/// the order Eng, Kor, chi, JP, Esp; m_Lang must therefore stay in 0 to 4.
	/// </summary>
	private UIToggle[]					m_LangBtn = new UIToggle[5];

	private UIImageButton				m_GameCreditBtn;
	private UIImageButton				m_GameInfoBtn;
	private UIImageButton				m_GameQuestionBtn;

	/// <summary>
	/// OnBack checks this first: while it is active, back only hides it and the scene stays.
	/// </summary>
	private GameObject					m_LocalPopUp;
	private GameObject					m_SystemGroup;

	private GameObject					m_GameInfoGroup;
	private UILabel						m_GameInfoTitle;

	/// <summary>
	/// Shown instead of the vibration toggle when IsVibrate is false; tapping it opens an
	/// explanation popup through OnVibLock.
	/// </summary>
	private GameObject					m_VibrationLock;

	/// <summary>
	/// Popups created on the first tap and kept for reuse; each is null until then.
	/// </summary>
	private Credit						m_Credit;
	private GameInfoPopUp				m_GameInfopopUp;
	private IntroducePopUp				m_GameIntroducePopUp;

	public override int GetClassType()
		{ return (int)CLASS_TYPE.CT_SCENE_UI; }

	void Start()
	{
	}

	/// <summary>
	/// Must run before any handler can fire: it stores the manager and builds all widget references
	/// through AttachUI. Always returns true.
	/// </summary>
	public override bool Initialize( MonoBehaviourExtend manager, ClassObject obj)
	{
		m_Manager = manager as GameOptionSceneManager;

		AttachUI();

		return true;
	}

	/// <summary>
	/// Only drops the manager reference; widget references and any created popups are left as they
	/// are.
	/// </summary>
	public override void Destroy()
	{
		m_Manager = null;
	}
	
	/// <summary>
	/// Ignores its arguments and reports success; this screen takes its input through the delegates
	/// wired in AttachUI.
	/// </summary>
	public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1 = null, GameObject go2 = null)
	{
		return true;
	}

	public override void Update()
	{
	}

	/// <summary>
	/// GameObject.Find returns only active objects, so each named object, including GameInfo and
	/// LocalGroup, has to be active when this runs; a missing one throws at the chained
	/// GetComponent. GameInfo is deactivated only at the end, after its Title label has been
	/// cached.
	/// </summary>
	void AttachUI()
	{
		m_ResetLeagueBtn				= GameObject.Find("SeasonResetBtn").GetComponent<UIImageButton>();
		m_ResetTeamBtn					= GameObject.Find("TeamResetBtn").GetComponent<UIImageButton>();
		m_ResetLeagueGoalBtn			= GameObject.Find("SeasonGoalReset").GetComponent<UIImageButton>();
		m_LocalCancelBtn				= GameObject.Find("LocalCancelBtn").GetComponent<UIImageButton>();
		m_PushAlarmToggleBtn			= GameObject.Find("PushAlarmToggleBtn").GetComponent<UIToggle>();
		m_VibrationToggleBtn			= GameObject.Find("VibrationToggleBtn").GetComponent<UIToggle>();
		m_BGMToggleBtn					= GameObject.Find("BGMToggleBtn").GetComponent<UIToggle>();
		m_SoundEffectToggleBtn			= GameObject.Find("SoundEffectToggleBtn").GetComponent<UIToggle>();
		m_LocalBtn						= GameObject.Find("LocalBtn").GetComponent<UIToggle>();
		m_LangBtn[0]					= GameObject.Find("EngBtn").GetComponent<UIToggle>();
		m_LangBtn[1]					= GameObject.Find("KorBtn").GetComponent<UIToggle>();
		m_LangBtn[2]					= GameObject.Find("chiBtn").GetComponent<UIToggle>();
		m_LangBtn[3]					= GameObject.Find("JPBtn").GetComponent<UIToggle>();
		m_LangBtn[4]					= GameObject.Find("EspBtn").GetComponent<UIToggle>();

		m_VibrationLock					= GameObject.Find("VibrationLock");

		m_SystemGroup					= GameObject.Find("GameSetting");
		m_GameInfoGroup					= GameObject.Find("GameInfo");
		m_GameInfoTitle					= m_GameInfoGroup.transform.Find("Title").GetComponent<UILabel>();
		m_LocalPopUp					= GameObject.Find("LocalGroup");

		m_ResetLeagueBtn.onClick		= onClickResetLeague;
		m_ResetTeamBtn.onClick			= onClickResetTeam;
		m_ResetLeagueGoalBtn.onClick	= onClickResetLeagueGoal;
		m_LocalCancelBtn.onClick		= OnLocalCancelBtn;
		m_LocalCancelBtn.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;


		GameObject tBackBtn = GameObject.Find("LeftBtn");
		tBackBtn.GetComponent<UIImageButton>().onClick = OnClickBackBtn;
		m_VibrationLock.GetComponent<UIImageButton>().onClick = OnVibLock;
		tBackBtn.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
		Utility.ChangeHomeBtn(tBackBtn, GlobalData.GetLevelManager().m_GameSceneManager.IsPrevScene_MainMenu());

		// The language objects carry both a UIToggle, kept in m_LangBtn, and a UIButton whose
		// ClickDelegate picks the language.
		GameObject.Find("chiBtn").GetComponent<UIButton>().ClickDelegate = OnCHIBtn;
		GameObject.Find("EngBtn").GetComponent<UIButton>().ClickDelegate = OnENGBtn;
		GameObject.Find("EspBtn").GetComponent<UIButton>().ClickDelegate = OnESPBtn;
		GameObject.Find("JPBtn").GetComponent<UIButton>().ClickDelegate = OnJPBtn;
		GameObject.Find("KorBtn").GetComponent<UIButton>().ClickDelegate = OnKORBtn;

		GameObject.Find("Setting").GetComponent<UIButton>().ClickDelegate = OnSetting;
		GameObject.Find("Info").GetComponent<UIButton>().ClickDelegate = OnInfo;

		
		m_GameCreditBtn = GameObject.Find("GameCreditBtn").GetComponent<UIImageButton>();
		m_GameInfoBtn = GameObject.Find("GameInfoBtn").GetComponent<UIImageButton>();
		m_GameQuestionBtn = GameObject.Find("GameQuestionBtn").GetComponent<UIImageButton>();

		GameObject.Find("GameCreditBtn").GetComponent<UIImageButton>().onClick = OnCreditBtn;
		GameObject.Find("GameInfoBtn").GetComponent<UIImageButton>().onClick = OnGameInfoBtn;
		GameObject.Find("GameQuestionBtn").GetComponent<UIImageButton>().onClick = OnGameQuestion;
		GameObject.Find("SendReportBtn").GetComponent<UIImageButton>().onClick = OnSendReportBtn;

		// Must come after the fields above are set, because InitString writes through
		// m_GameInfoTitle and the three info buttons.
		InitString();

		// read language
		int tLangIdx = (int)GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_Lang;
		// Turns on the saved language's toggle and copies that button's BG sprite name onto
		// LocalBtn's BG, the same step SetLang repeats on every pick. Example: a stored m_Lang of
		// 1 selects m_LangBtn[1], the KorBtn object.
		m_LangBtn[tLangIdx].value = true;
		m_LocalBtn.transform.Find("BG").GetComponent<UISprite>().spriteName = m_LangBtn[tLangIdx].transform.Find("BG").GetComponent<UISprite>().spriteName;
			
		// LocalBtn starts unchecked; OnLocalCancelBtn returns it to this same state.
		m_LocalBtn.value = false;
		m_LocalBtn.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN;

		UpdateItemInfo();

		m_GameInfoGroup.SetActive(false);
		// IsVibrate returns true, so the lock is hidden and the vibration toggle is shown; the two
		// are always set to opposite states.
		m_VibrationLock.SetActive(IsVibrate() == false);
		m_VibrationToggleBtn.gameObject.SetActive(IsVibrate() == true);
	}
	/// <summary>
	/// Returns true unconditionally; AttachUI uses it to choose between the vibration toggle and
	/// its lock.
	/// </summary>
	public bool IsVibrate()
	{

		return true;
	}
	
	/// <summary>
	/// Rewrites each label from the common string table in the current language. SetLang calls it
	/// again after reloading the table, so the labels change without rebuilding the scene. The
	/// vibration label is the only lookup here that is guarded against a missing object.
	/// </summary>
	public void InitString()
	{
		GameObject.Find("OptionTitle").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1002001);
		m_PushAlarmToggleBtn.Text = BCommonStringTBL.GetStringG(1002002);
		GameObject.Find("BGMToggleBtn").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1002004);

		GameObject tVibe = GameObject.Find("VibrationToggleBtn");
		if( tVibe != null)
		{
			tVibe.transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1002005);
		}
		GameObject.Find("SoundEffectToggleBtn").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1002006);
		GameObject.Find("TeamResetBtn").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1002007);
		GameObject.Find("SeasonResetBtn").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1002008);
		GameObject.Find("SeasonGoalReset").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1002009);


		GameObject.Find("Setting").GetComponent<UIToggle>().Text = BCommonStringTBL.GetStringG(1002014);
		GameObject.Find("Info").GetComponent<UIToggle>().Text = BCommonStringTBL.GetStringG(1002016);
		GameObject.Find("CreditsTitle").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220860);
		GameObject.Find("LanguageTitle").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1002026);
		GameObject.Find("LocalGroupTitle").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1019136);
		GameObject.Find("DataDownloadBtn").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1019364);
		GameObject.Find("DataUploadBtn").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1019363);
		
		m_GameInfoTitle.text = BCommonStringTBL.GetStringG(1002016);
		m_GameCreditBtn.Text = BCommonStringTBL.GetStringG(1001017);
		m_GameInfoBtn.Text = BCommonStringTBL.GetStringG(220557);
		m_GameQuestionBtn.Text = BCommonStringTBL.GetStringG(220558);
	}
	
	/// <summary>
	/// Idx indexes m_LangBtn, so it must be 0 to 4. The LocalBtn sprite is updated on every call,
	/// but the config change, table reload, InitString and font swap run only when Idx differs from
	/// the stored language. The reload has to come before InitString, or the labels would be read
	/// from the old table. Example: stored 0, pick 1 sets m_Lang to 1 and rewrites the labels;
	/// picking 1 again only resets the sprite.
	/// </summary>
	public void SetLang(int Idx)
	{
		m_LocalBtn.transform.Find("BG").GetComponent<UISprite>().spriteName = m_LangBtn[Idx].transform.Find("BG").GetComponent<UISprite>().spriteName;
		if(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_Lang != Idx)
		{
			GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_Lang = Idx;
			BCommonStringTBL tTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
			tTable.ReLoad(GlobalData.GetLevelManager().m_TBLManager.GetTBLName( TBL_NAME.eTN_COMMON_STRING_TBL));	
			InitString();
			FontChangeManger.Instance.FontChangeAll();
		}
	}
	

	/// <summary>
	/// Tab switch: shows the settings group and hides the info group, and OnInfo does the reverse,
	/// so exactly one of the two is active after either call.
	/// </summary>
	public void OnSetting()
	{
		m_SystemGroup.SetActive(true);
		m_GameInfoGroup.SetActive(false);
	}
	
	public void OnInfo()
	{
		m_SystemGroup.SetActive(false);
		m_GameInfoGroup.SetActive(true);
	}

	/// <summary>
	/// Each language handler passes its LANGUAGE value to SetLang, which uses it both as the config
	/// value and as the m_LangBtn index.
	/// </summary>
	public void OnCHIBtn()
	{
		SetLang((int)LANGUAGE.CHI);
	}

	public void OnENGBtn()
	{
		SetLang((int)LANGUAGE.ENG);
	}
	public void OnESPBtn()
	{
		SetLang((int)LANGUAGE.ESP);
	}
	public void OnJPBtn()
	{
		SetLang((int)LANGUAGE.JP);
	}
	public void OnKORBtn()
	{
		SetLang((int)LANGUAGE.KOR);
	}

	/// <summary>
	/// Opens an OK-only popup with an empty title and no callbacks.
	/// </summary>
	public void OnVibLock(GameObject go)
	{
		GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok("", BCommonStringTBL.GetStringG(1019128), false, null, null));
	}

	/// <summary>
	/// Shows the owned counts of the season-goal and team-reset items on each button's ResetNum
	/// label; for example, 3 owned gives "x3". The UID output is not used here.
	/// </summary>
	public void UpdateItemInfo()
	{
		uint tItemUID = 0;
		int tItemCount = 0;

		tItemCount = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_SET_GOAL, out tItemUID);
		m_ResetLeagueGoalBtn.transform.Find("ResetNum").GetComponent<UILabel>().text = "x" + tItemCount;

		tItemCount = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_DELETE_TEAM, out tItemUID);
		m_ResetTeamBtn.transform.Find("ResetNum").GetComponent<UILabel>().text = "x" + tItemCount;
	}

	/// <summary>
	/// Discards the result of OnBack.
	/// </summary>
	public void OnClickBackBtn(GameObject go)
	{
		OnBack();
	}

	/// <summary>
	/// Returns false when it only closed the local popup and true when it leaves the scene. Leaving
	/// saves the game config first, which persists any language change made by SetLang, then shows
	/// the loading UI and pushes the single-play menu scene.
	/// </summary>
	public bool OnBack()
	{
		if(m_LocalPopUp.activeSelf)
		{
			m_LocalPopUp.SetActive(false);
			return false;
		}
		
		GlobalData.GetLevelManager().m_GameDataStorage.WriteGameConfigData();
		GameUI.ActiveLoadingUI(true);
		// 메인으로 이동
		GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, true);

		return true;
	}

	/// <summary>
	/// Does nothing while any popup is open. A season of 0 is treated as league data not yet
	/// loaded, so the data is read from storage before m_OnLeague is checked. While a league is in
	/// progress the confirm calls m_Manager.OnInitLeague; otherwise only a notice is shown.
	/// </summary>
	public void onClickResetLeague(GameObject go)
	{
		if( GamePopupUI.IsOpenPopup())
			return;

		if(GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueSeason == 0)
		{
			GlobalData.GetLevelManager().m_GameDataStorage.ReadLeagueData();
		}

		if(GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_OnLeague)
		{
			//정규리그를 초기화 하시겠습니까
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1002021),false, m_Manager.OnInitLeague, null, null, null, null, false, false));
		}
		else
		{
			//정규리그 기록이 존재하지 않습니다.
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1002012),false, null, null));
		}
	}

	/// <summary>
	/// Uses the same popup guard and lazy league load as onClickResetLeague. It refuses with a
	/// notice when no league is running or during the post-season. Otherwise the owned item's UID
	/// decides: above 0 opens the use-item popup, whose use action calls m_Manager.OnInitSeasonGoal
	/// and whose buy action goes to the shop; 0 opens a confirm whose OK goes straight to the shop.
	/// </summary>
	public void onClickResetLeagueGoal(GameObject go)
	{
		if( GamePopupUI.IsOpenPopup())
			return;

		if(GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueSeason == 0)
		{
			GlobalData.GetLevelManager().m_GameDataStorage.ReadLeagueData();
		}

		// 정규리그 시즌이 없을 때
		if(GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_OnLeague == false)
		{
			// 정규리그 기록이 없음
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1002012), false, null, null));
			return;
		}
			
		if(GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeason == true)
		{
			// 정규리그 포스트 시즌
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1002013), false, null, null));
			return;
		}
		
		uint tItemUID = 0;
		// tItemUID identifies the owned item and stays 0 when none is held; tUID is the table's
		// item UID for this category, which is passed to the popup along with the count.
		int tItemCount = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_SET_GOAL, out tItemUID);
		//구단 운영 설정 - 시즌 구단 목표 관련 아이템
		BItemTBL tTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		uint tUID = tTable.GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_SET_GOAL);

		if(tItemUID > 0)
		{
			//아이템을 이용하여 시즌 구단 목표를 재설정 하시겠습니까.
			GamePopupUI.OpenPopup_UseItem(new CPopupInfo_UseItem(BCommonStringTBL.GetStringG(1002024), tUID, (uint)tItemCount, m_Manager.OnInitSeasonGoal, null, onClickResetSeasonGoalBuy));
		}
		else
		{
			//시즌 구단 목표를 재설정 하시겠습니까.
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel("", BCommonStringTBL.GetStringG(1002025), false, onClickResetSeasonGoalBuy, null, null, null, null, false, false));
		}

	}

	/// <summary>
	/// Stores the owned item's UID on the manager before any popup opens, so it is set by the time
	/// a confirm reaches m_Manager.OnInitTeam. With an item, if AmazonManager reports an existing
	/// file, an extra confirmation comes first and its OK leads to onClickOkTeamInit; otherwise the
	/// use-item popup opens directly. With no item the confirm leads to the shop.
	/// </summary>
	public void onClickResetTeam(GameObject go)
	{
		if( GamePopupUI.IsOpenPopup())
			return;

		uint tItemUID = 0;
		int tItemCount = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_DELETE_TEAM, out tItemUID);
		m_Manager.SetUsingItemUniqueID( tItemUID);

		//사용할수 있는 아이템 UID
		BItemTBL tTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		uint tUID = tTable.GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_DELETE_TEAM);

		if(tItemUID > 0)
		{
			// 이어하기 데이터가 있을시 질문.
			if( Singlton<AmazonManager>.I.IsExistFile)
			{
				GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(
					"",
					BCommonStringTBL.GetStringG(1170091), 
					true,
					onClickOkTeamInit, 
					null, null, null, null, false, false));
			}
			else
			{
				//아이템을 이용하여 시즌 구단을 재설정 하시겠습니까.
				GamePopupUI.OpenPopup_UseItem(new CPopupInfo_UseItem(BCommonStringTBL.GetStringG(1002018), tUID, (uint)tItemCount, m_Manager.OnInitTeam, null, onClickResetTeamBuy));
			}
		}
		else
		{
			//시즌 구단을 재설정 하시겠습니까
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel("", BCommonStringTBL.GetStringG(1002019), false, onClickResetTeamBuy, null, null, null, null, false, false));
		}
	}

	/// <summary>
	/// Second step after that extra confirmation: it recounts the item and opens the same use-item
	/// popup as onClickResetTeam.
	/// </summary>
	public void onClickOkTeamInit(GameObject go)
	{
		uint tItemUID = 0;
		int tItemCount = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_DELETE_TEAM, out tItemUID);

		//사용할수 있는 아이템 UID
		BItemTBL tTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		uint tUID = tTable.GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_DELETE_TEAM);

		//아이템을 이용하여 시즌 구단을 재설정 하시겠습니까.
		GamePopupUI.OpenPopup_UseItem(new CPopupInfo_UseItem(BCommonStringTBL.GetStringG(1002018), tUID, (uint)tItemCount, m_Manager.OnInitTeam, null, onClickResetTeamBuy));
	}

	/// <summary>
	/// Both buy handlers select the item category for the shop and push ShopScene; the two are
	/// identical.
	/// </summary>
	public void onClickResetTeamBuy(GameObject go)
	{
		GlobalData.GetLevelManager().SetShopJump( E_SHOP_PRODUCT_CATEGORY.eSPC_ITEM);
		GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);
	}
	public void onClickResetSeasonGoalBuy(GameObject go)
	{
		GlobalData.GetLevelManager().SetShopJump( E_SHOP_PRODUCT_CATEGORY.eSPC_ITEM);
		GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);
	}


	/// <summary>
	/// These properties read and write the toggle fields directly, so they are only usable once
	/// AttachUI has assigned the toggle behind them.
	/// </summary>
	public bool PUSHALARM_STATE
	{
		get{ return m_PushAlarmToggleBtn.value; }
		set{ m_PushAlarmToggleBtn.value = value; }
	}
	public bool VIBRATION_STATE
	{
		get{ return m_VibrationToggleBtn.value; }
		set{ m_VibrationToggleBtn.value = value; }
	}
	public bool LOWQUALITY_STATE
	{
		get{ return m_LowQualityToggleBtn.value; }
		set{ m_LowQualityToggleBtn.value = value; }
	}
	public bool BGM_STATE
	{
		get{ return m_BGMToggleBtn.value; }
		set{ m_BGMToggleBtn.value = value; }
	}
	public bool SOUNDEFFECT_STATE
	{
		get{ return m_SoundEffectToggleBtn.value; }
		set{ m_SoundEffectToggleBtn.value = value; }
	}

	/// <summary>
	/// Has the same effect as setting PUSHALARM_STATE.
	/// </summary>
	public void SetPushButton(bool state)
	{
		m_PushAlarmToggleBtn.value = state;
	}
	public bool GetPushAlarmButton()
	{
		return m_PushAlarmToggleBtn.value;
	}

	/// <summary>
	/// Closes the language choice by unchecking LocalBtn.
	/// </summary>
	public void OnLocalCancelBtn(GameObject go)
	{
		m_LocalBtn.value = false;
	}

	/// <summary>
	/// Creates the credit popup under the Anchor object from its prefab path on the first tap and
	/// reuses it afterward; OnEnter is called on every tap.
	/// </summary>
	public void OnCreditBtn(GameObject go)
	{
		if(m_Credit == null)
		{
			m_Credit = ICreate.Create<Credit>("Anchor", "UI/Option/Credit");
		}
		m_Credit.OnEnter();
	}	

	/// <summary>
	/// Opens the IntroducePopUp, cached in m_GameIntroducePopUp, using the same create-once
	/// pattern.
	/// </summary>
	public void OnGameInfoBtn(GameObject go)
	{
		if(m_GameIntroducePopUp == null)
		{
			m_GameIntroducePopUp = ICreate.Create<IntroducePopUp> ("Anchor", "UI/Option/Introduce");
		}
		m_GameIntroducePopUp.OnEnter();
	}		

	/// <summary>
	/// Opens the GameInfoPopUp, created once and then reused.
	/// </summary>
	public void OnGameQuestion(GameObject go)
	{
		if(m_GameInfopopUp == null)
		{
			m_GameInfopopUp = ICreate.Create<GameInfoPopUp> ("Anchor", "UI/Option/GameInfoPopUp");
		}
		m_GameInfopopUp.OnEnter();
	}

	/// <summary>
	/// Asks for confirmation first; OK runs SendErrorReportOK and Cancel runs the empty
	/// SendErrorReportCancel.
	/// </summary>
	public void OnSendReportBtn(GameObject go)
	{
		GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(1019212), false, 
			SendErrorReportOK, SendErrorReportCancel, null, null, null, false, false));
	}

	/// <summary>
	/// Creates a directory named by the local date (yyyy-MM-dd) under FtpManager.REPORT_URL,
	/// uploads ReportLog.txt from persistentDataPath into it, deletes the local log and shows a
	/// done popup. The uploaded name joins the build tag, version name, HH-mm time, game index and
	/// file name with underscores, e.g. IOS_{version}_14-05_42_ReportLog.txt for game index 42 at
	/// 14:05.
	/// </summary>
	private void SendErrorReportOK(GameObject go)
	{
		FtpManager tFtpManager = new FtpManager();
		string tUrl = FtpManager.REPORT_URL;

		string tCreatedDate = DateTime.Now.ToString("yyyy-MM-dd");
		string tMakeURL = string.Format("{0}{1}", tUrl, tCreatedDate);
		bool tSendFtp = tFtpManager.CreateDirectory(tMakeURL, "<FTP_USER>", "<FTP_PASSWORD>");
	
		string tFilePath = string.Format("{0}/{1}", Application.persistentDataPath, "ReportLog.txt");
		string tFileName = "ReportLog.txt";
		// Any value from getVersion other than the IOS type is tagged AD.
		string tBuild = UnityToApp.getVersion() == (int)UnityToApp.OSTYPE.IOS ? "IOS" : "AD";
		string tTime = DateTime.Now.ToString("HH-mm");

		string tUploadUrl = string.Format ("{0}/{1}_{2}_{3}_{4}_{5}", tMakeURL, tBuild
			, GlobalData.g_VersionName, tTime, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nGameIndex.ToString(), tFileName);

		// File.OpenRead throws if the log file does not exist, and the upload, delete and popup
		// then do not happen.
		System.IO.FileStream input  = System.IO.File.OpenRead( tFilePath);

		tSendFtp = tFtpManager.UploadContent( tUploadUrl, "<FTP_USER>", "<FTP_PASSWORD>", input, true);
		tFtpManager = null;

		// 파일 삭제
		GlobalData.GetLevelManager().DeleteReportLogFile();

		GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1019213), false, null, null));
	}

	private void SendErrorReportCancel(GameObject go)
	{
	}
}
