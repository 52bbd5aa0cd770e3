/*
 * Runs the in-game scoreboard: ball, strike and out counts, inning text, team names and scores,
 * active-side markers, player icon, pitch count, and the menu and help buttons. Initialize must
 * run before anything else; it stores the lock delegate, finds objects by name, wires the buttons
 * and hides the board. ShowReady, onExit and ShowBatterSwing toggle visibility and report through
 * LockDelegate: true when the buttons are hidden, false when shown. Team index 0 selects the A
 * side (away, per InitData and SetPlayerIcon) and any other value selects the B side (home).
 */
using UnityEngine;

public class HDLMainBoardUI
{
	/// <summary>
	/// del is stored first. onExit, ShowReady and ShowBatterSwing all invoke it without a null
	/// check, so it must be non-null.
	/// </summary>
	public void Initialize(boolDelegate del)
	{
		this.LockDelegate = del;
		this.m_MainGroup = UnityEngine.GameObject.Find("UIMain");
		this.m_BallCount = UnityEngine.GameObject.Find("Ball_text").GetComponent<UILabel>();
		this.m_StrikeCount = UnityEngine.GameObject.Find("Strike_text").GetComponent<UILabel>();
		this.m_OutCount = new UnityEngine.GameObject[2];
		this.m_OutCount[0] = UnityEngine.GameObject.Find("OUTBTN1");
		this.m_OutCount[1] = UnityEngine.GameObject.Find("OUTBTN2");
		this.m_InningText = UnityEngine.GameObject.Find("InningText");
		this.m_ATeamText = UnityEngine.GameObject.Find("ATeamText");
		this.m_ATeamPoint = UnityEngine.GameObject.Find("APoint");
		this.m_ATeamActive = UnityEngine.GameObject.Find("AActive");
		this.m_ATeamPlayer = UnityEngine.GameObject.Find("AIconPlayer");
		this.m_BTeamText = UnityEngine.GameObject.Find("BTeamText");
		this.m_BTeamPoint = UnityEngine.GameObject.Find("BPoint");
		this.m_BTeamActive = UnityEngine.GameObject.Find("BActive");
		this.m_BTeamPlayer = UnityEngine.GameObject.Find("BIconPlayer");
		this.m_PitchCount = UnityEngine.GameObject.Find("Pitchs_Count").GetComponent<UILabel>();
		this.m_PitchCount.text = "0";
		this.m_ABoardBG = UnityEngine.GameObject.Find("ABoardBG").GetComponent<UISprite>();
		this.m_BBoardBG = UnityEngine.GameObject.Find("BBoardBG").GetComponent<UISprite>();
		this.m_MenuButton = UnityEngine.GameObject.Find("UIMenuButton");
		this.m_HelpButton = UnityEngine.GameObject.Find("UIHelpButton");
		// Only the menu button's default click sound is disabled, because OnMenu plays its own
		// sound instead.
		UnityEngine.GameObject.Find("UIMenuButton").GetComponent<UIImageButton>().onClick = new UIImageButton.VoidDelegate(this.OnMenu);
		UnityEngine.GameObject.Find("UIHelpButton").GetComponent<UIImageButton>().onClick = new UIImageButton.VoidDelegate(this.OnHelp);
		UnityEngine.GameObject.Find("UIMenuButton").GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
		this.m_MainGroup.SetActive(false);
	}

	/// <summary>
	/// Each board background comes from its team's ground index: A from the away team, B from the
	/// home team. This needs Initialize first.
	/// </summary>
	public void InitData()
	{
		HDLSceneManager hdlsceneManager = (HDLSceneManager)GlobalData.GetGameManager();
		this.m_ABoardBG.spriteName = BCommonGroundTBL.GetScoreBaord(BTeamTBL.GetGroundIdx(hdlsceneManager.m_awayTeamUID));
		this.m_BBoardBG.spriteName = BCommonGroundTBL.GetScoreBaord(BTeamTBL.GetGroundIdx(hdlsceneManager.m_homeTeamUID));
	}

	public void onExit()
	{
		this.m_MainGroup.SetActive(false);
		this.m_MenuButton.SetActive(false);
		this.m_HelpButton.SetActive(false);
		this.LockDelegate(true);
	}

	public void ShowReady()
	{
		this.m_MainGroup.SetActive(true);
		this.m_MenuButton.SetActive(true);
		this.m_HelpButton.SetActive(true);
		this.LockDelegate(false);
	}

	/// <summary>
	/// Leaves the main group visible but hides and locks the buttons.
	/// </summary>
	public void ShowBatterSwing()
	{
		this.m_MenuButton.SetActive(false);
		this.m_HelpButton.SetActive(false);
		this.LockDelegate(true);
	}

	/// <summary>
	/// The home team lights the B icon and the away team lights the A icon. Exactly one is shown.
	/// </summary>
	public void SetPlayerIcon(bool isHomeTeam)
	{
		if (isHomeTeam)
		{
			this.m_ATeamPlayer.SetActive(false);
			this.m_BTeamPlayer.SetActive(true);
			return;
		}
		this.m_ATeamPlayer.SetActive(true);
		this.m_BTeamPlayer.SetActive(false);
	}

	public void SetStrikeCount(int Count)
	{
		this.m_StrikeCount.text = Count.ToString();
	}

	/// <summary>
	/// Two lamps show the out count: 0, 1 or 2 lights that many. Any other value, including 3 or a
	/// negative number, clears both.
	/// </summary>
	public void SetOutCount(int Count)
	{
		switch (Count)
		{
		case 0:
			this.m_OutCount[0].SetActive(false);
			this.m_OutCount[1].SetActive(false);
			return;
		case 1:
			this.m_OutCount[0].SetActive(true);
			this.m_OutCount[1].SetActive(false);
			return;
		case 2:
			this.m_OutCount[0].SetActive(true);
			this.m_OutCount[1].SetActive(true);
			return;
		default:
			this.m_OutCount[0].SetActive(false);
			this.m_OutCount[1].SetActive(false);
			return;
		}
	}

	public void SetBallCount(int Count)
	{
		this.m_BallCount.text = Count.ToString();
	}

	/// <summary>
	/// start 0 picks string 220236 and any other value picks 220237. The inning number is
	/// substituted into the chosen format string.
	/// </summary>
	public void SetInningText(int nInning, int start)
	{
		string inningText = null;
		BCommonStringTBL bcommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		if (start == 0)
		{
			inningText = string.Format(bcommonStringTBL.GetString(220236U), nInning.ToString());
		}
		else
		{
			inningText = string.Format(bcommonStringTBL.GetString(220237U), nInning.ToString());
		}
		this.m_InningText.GetComponent<UILabel>().text = inningText;
	}

	/// <summary>
	/// Team 0 writes the A label and every other value writes the B label. SetTeamPoint uses the
	/// same rule.
	/// </summary>
	public void SetTeamText(int Team, string TeamName)
	{
		UnityEngine.GameObject gameObject = null;
		if (Team == 0)
		{
			gameObject = this.m_ATeamText;
		}
		else
		{
			gameObject = this.m_BTeamText;
		}
		gameObject.GetComponent<UILabel>().text = TeamName;
	}

	public void SetTeamPoint(int Team, int point)
	{
		UnityEngine.GameObject gameObject = null;
		if (Team == 0)
		{
			gameObject = this.m_ATeamPoint;
		}
		else
		{
			gameObject = this.m_BTeamPoint;
		}
		gameObject.GetComponent<UILabel>().text = point.ToString();
	}

	/// <summary>
	/// Exactly one side's active marker is left visible.
	/// </summary>
	public void SetTeamActive(int Team)
	{
		if (Team == 0)
		{
			this.m_ATeamActive.SetActive(true);
			this.m_BTeamActive.SetActive(false);
			return;
		}
		this.m_ATeamActive.SetActive(false);
		this.m_BTeamActive.SetActive(true);
	}

	public void SetPitchCount(int count)
	{
		this.m_PitchCount.text = count.ToString();
	}

	/// <summary>
	/// Opens the main popup through the scene manager's main UI, plays its own sound and passes
	/// tutorial id 13 with false.
	/// </summary>
	private void OnMenu(UnityEngine.GameObject go)
	{
		((HDLSceneManager)GlobalData.GetGameManager()).m_MainUI.ShowPopUp(HDL_POPUP.MAIN);
		GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_TIME);
		GlobalData.GetTutorialManager().ActiveTutorial(13, false);
	}

	private void OnHelp(UnityEngine.GameObject go)
	{
		GlobalData.GetTutorialManager().ActiveHelpMenuPopup();
	}

	private UnityEngine.GameObject m_MainGroup;

	private UnityEngine.GameObject[] m_OutCount;

	private UnityEngine.GameObject m_InningText;

	private UnityEngine.GameObject m_ATeamText;

	private UnityEngine.GameObject m_ATeamPoint;

	private UnityEngine.GameObject m_ATeamActive;

	private UnityEngine.GameObject m_ATeamPlayer;

	private UnityEngine.GameObject m_BTeamText;

	private UnityEngine.GameObject m_BTeamPoint;

	private UnityEngine.GameObject m_BTeamActive;

	private UnityEngine.GameObject m_BTeamPlayer;

	private UISprite m_ABoardBG;

	private UISprite m_BBoardBG;

	private UILabel m_PitchCount;

	private UILabel m_BallCount;

	private UILabel m_StrikeCount;

	private UnityEngine.GameObject m_MenuButton;

	private UnityEngine.GameObject m_HelpButton;

	/// <summary>
	/// Public so the owner can read or swap it. It receives true whenever the buttons are hidden
	/// and false when they are shown.
	/// </summary>
	public boolDelegate LockDelegate;
}
