/*
 * Drives two lineup screens: a defence board that places the fielding team's cards into ten slots
 * indexed by defensive position, and an attack list with nine batter rows plus a pitcher row.
 * Initialize must run first, because every other method uses the objects it finds by name. OnEnter
 * shows one group and fills it from HDLSceneManager's inning type and AI player manager.
 * SetAttackLineUp resets the m_LineUp cursor. Each later SetFocusLineUp call moves the highlight
 * down one row and shows that player's card in m_CurPlayerCard.
 */
using System;
using UnityEngine;

public class HDLLineUpUI
{
	/// <summary>
	/// GameObject.Find returns only active objects, so each group is deactivated only after its
	/// children have been found (the defence group at the first loop's end, the lineup group last).
	/// </summary>
	public void Initialize()
	{
		this.m_DefencePositionGroup = UnityEngine.GameObject.Find("DefencePositionGroup");
		this.m_DefencePositionTeamLogo = UnityEngine.GameObject.Find("DefenceTeamLogo").GetComponent<UISprite>();
		this.m_DefencePositionTeamName = UnityEngine.GameObject.Find("DefenceTeamName");
		string positionName = string.Empty;
		// Slot i is found as "Position{name}Card", where the name comes from
		// GetCardPositionCompactNameEx(i). SetDefecnceLineUp uses a player's defensive position
		// number directly as the index into this array, so slot i must be the card for position i.
		this.m_PlayerCard = new PlayerCardDisPlay_s[10];
		for (int i = 0; i < 10; i++)
		{
			positionName = Utility.GetCardPositionCompactNameEx(i);
			this.m_PlayerCard[i] = UnityEngine.GameObject.Find(string.Format("Position{0}Card", positionName)).GetComponent<PlayerCardDisPlay_s>();
			this.m_PlayerCard[i].Initialize();
			this.m_PlayerCard[i].gameObject.SetActive(true);
		}
		this.m_DefencePositionGroup.SetActive(false);
		this.m_LineUpGroup = UnityEngine.GameObject.Find("LineUpGroup");
		this.m_AttackLogo = UnityEngine.GameObject.Find("AttackLogo").GetComponent<UISprite>();
		for (int j = 0; j < 10; j++)
		{
			// Rows are named AttackLineUp1 to AttackLineUp10, so index j holds row j+1. Indexes
			// 0-8 are batting-order rows and index 9 is the pitcher row.
			this.AttackLineUpList[j] = UnityEngine.GameObject.Find("AttackLineUp" + (j + 1).ToString());
		}
		this.m_AttackLineUpTeamName = UnityEngine.GameObject.Find("AttackLineUp_TeamName").GetComponent<UILabel>();
		this.m_CurPlayerCard = UnityEngine.GameObject.Find("AttackCard").GetComponent<PlayerCardDisplay>();
		this.m_CurPlayerCard.SetTurnLock(true);
		// The card stays hidden until SetCurLineUpCard activates it.
		this.m_CurPlayerCard.gameObject.SetActive(false);
		this.m_LineUpGroup.SetActive(false);
	}

	/// <summary>
	/// Hides both groups without refilling them, unlike the state-specific overload.
	/// </summary>
	public void OnExit()
	{
		this.m_LineUpGroup.SetActive(false);
		this.m_DefencePositionGroup.SetActive(false);
	}

	/// <summary>
	/// States other than the two lineup states are ignored.
	/// </summary>
	public void OnEnter(HDLSCENE_UI_STATE eType)
	{
		if (eType == HDLSCENE_UI_STATE.LINEUPUI_DEFENCEPOSITION)
		{
			this.m_DefencePositionGroup.SetActive(true);
			this.SetDefecnceLineUp();
			return;
		}
		if (eType != HDLSCENE_UI_STATE.LINEUPUI_LINEUPGROUP)
		{
			return;
		}
		this.m_LineUpGroup.SetActive(true);
		this.SetAttackLineUp();
	}

	/// <summary>
	/// After hiding the group, this still refills its contents. For the attack list, that refill
	/// also resets m_LineUp to 0, sets the lineup flag and reactivates m_CurPlayerCard through
	/// SetFocusLineUp.
	/// </summary>
	public void OnExit(HDLSCENE_UI_STATE eType)
	{
		if (eType == HDLSCENE_UI_STATE.LINEUPUI_DEFENCEPOSITION)
		{
			this.m_DefencePositionGroup.SetActive(false);
			this.SetDefecnceLineUp();
			return;
		}
		if (eType != HDLSCENE_UI_STATE.LINEUPUI_LINEUPGROUP)
		{
			return;
		}
		this.m_LineUpGroup.SetActive(false);
		this.SetAttackLineUp();
	}

	/// <summary>
	/// The fielding team is the home team in the top of an inning and the away team in the bottom.
	/// Any other inning type leaves the name and logo unchanged.
	/// </summary>
	public void SetDefecnceLineUp()
	{
		AIPlayer aiplayer = null;
		HDLSceneManager hdlsceneManager = (HDLSceneManager)GlobalData.GetGameManager();
		switch (hdlsceneManager.m_InningType)
		{
		case INNING_TYPE.eIT_TOP:
			this.m_DefencePositionTeamName.GetComponent<UILabel>().text = TeamIDTBL.GetFullName(hdlsceneManager.m_homeTeamUID);
			this.m_DefencePositionTeamLogo.spriteName = TeamIDTBL.GetIcon(hdlsceneManager.m_homeTeamUID, TEAM_ICON.SIZE_70x70);
			break;
		case INNING_TYPE.eIT_BOTTOM:
			this.m_DefencePositionTeamName.GetComponent<UILabel>().text = TeamIDTBL.GetFullName(hdlsceneManager.m_awayTeamUID);
			this.m_DefencePositionTeamLogo.spriteName = TeamIDTBL.GetIcon(hdlsceneManager.m_awayTeamUID, TEAM_ICON.SIZE_70x70);
			break;
		}
		AISimulationManager aisimulationManager;
		// League mode is checked before network battle mode, so league wins if both flags are set.
		// If neither is set, the default simulation manager is used.
		if (GlobalData.g_bLeagueMode)
		{
			aisimulationManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
		}
		else if (GlobalData.g_bNetworkBattleMode)
		{
			aisimulationManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager;
		}
		else
		{
			aisimulationManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager;
		}
		// Slot 0 is hidden when the active simulation manager's league is NL and shown otherwise.
		if (aisimulationManager.m_eLeague == TEAM_LEAGUE.NL)
		{
			this.m_PlayerCard[0].gameObject.SetActive(false);
		}
		else
		{
			this.m_PlayerCard[0].gameObject.SetActive(true);
		}
		// Each of the nine batters is drawn into the slot given by its current-game defensive
		// position. That value must be 0-9. If two batters share a position, the later one
		// overwrites the earlier.
		for (BATTER_LINEUP batter_LINEUP = BATTER_LINEUP.eBL_NUM_1; (int)batter_LINEUP < 9; batter_LINEUP++)
		{
			aiplayer = hdlsceneManager.GetAIPlayerManager().m_DefenseTeam.GetBatter(batter_LINEUP);
			int currGameDefensePosition = aiplayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition();
			this.m_PlayerCard[currGameDefensePosition].DisplayPlayerCard(aiplayer.m_AIPlayerData.GetPlayerCardInfo(), true);
		}
		// The pitcher is drawn into slot 1 last, so it overwrites any batter whose position mapped
		// to slot 1.
		aiplayer = hdlsceneManager.GetAIPlayerManager().m_DefenseTeam.GetPitcher();
		this.m_PlayerCard[1].DisplayPlayerCard(aiplayer.m_AIPlayerData.GetPlayerCardInfo(), true);
	}

	/// <summary>
	/// The batting side is the away team in the top of an inning and the home team in the bottom.
	/// That side's lineup flag is set on whichever simulation manager the mode selects.
	/// </summary>
	public void SetAttackLineUp()
	{
		AIPlayer aiplayer = null;
		HDLSceneManager hdlsceneManager = (HDLSceneManager)GlobalData.GetGameManager();
		this.m_LineUp = 0;
		int pitcherNumber = 0;
		switch (hdlsceneManager.m_InningType)
		{
		case INNING_TYPE.eIT_TOP:
			this.m_AttackLineUpTeamName.text = TeamIDTBL.GetFullName(hdlsceneManager.m_awayTeamUID);
			this.m_AttackLogo.spriteName = TeamIDTBL.GetIcon(hdlsceneManager.m_awayTeamUID, TEAM_ICON.SIZE_58x48);
			if (GlobalData.g_bLeagueMode)
			{
				GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_awayTeamLineUp = true;
			}
			else if (GlobalData.g_bNetworkBattleMode)
			{
				GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_awayTeamLineUp = true;
			}
			else
			{
				GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager.m_awayTeamLineUp = true;
			}
			// The rotation index is zero-based while the label is one-based, so m_awayPitcherRot 2
			// shows "3". If the inning type matches neither case, the label stays 0.
			pitcherNumber = hdlsceneManager.m_awayPitcherRot + 1;
			break;
		case INNING_TYPE.eIT_BOTTOM:
			this.m_AttackLineUpTeamName.text = TeamIDTBL.GetFullName(hdlsceneManager.m_homeTeamUID);
			this.m_AttackLogo.spriteName = TeamIDTBL.GetIcon(hdlsceneManager.m_homeTeamUID, TEAM_ICON.SIZE_58x48);
			if (GlobalData.g_bLeagueMode)
			{
				GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_homeTeamLineUp = true;
			}
			else if (GlobalData.g_bNetworkBattleMode)
			{
				GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_homeTeamLineUp = true;
			}
			else
			{
				GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager.m_homeTeamLineUp = true;
			}
			pitcherNumber = hdlsceneManager.m_homePitcherRot + 1;
			break;
		}
		for (BATTER_LINEUP batter_LINEUP = BATTER_LINEUP.eBL_NUM_1; (int)batter_LINEUP < 9; batter_LINEUP++)
		{
			aiplayer = hdlsceneManager.GetAIPlayerManager().m_AttackTeam.GetBatter(batter_LINEUP);
			// Batter b fills row b: index text b+1, then name, position string and grade sprite.
			this.AttackLineUpList[(int)batter_LINEUP].transform.Find("Index").GetComponent<UILabel>().text = ((int)batter_LINEUP + 1).ToString();
			this.AttackLineUpList[(int)batter_LINEUP].transform.Find("Name").GetComponent<UILabel>().text = aiplayer.GetCardBaseInfo().GetName();
			this.AttackLineUpList[(int)batter_LINEUP].transform.Find("Position").GetComponent<UILabel>().text = Utility.GetDefPositionString((BPLAYER_DEF_POSITION)aiplayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition());
			this.AttackLineUpList[(int)batter_LINEUP].transform.Find("Grade").GetComponent<UISprite>().spriteName = IconConverter.GetKindImage(aiplayer.GetCardBaseInfo().GetKind(), aiplayer.GetCardBaseInfo().IsSeCard());
		}
		aiplayer = hdlsceneManager.GetAIPlayerManager().m_AttackTeam.GetPitcher();
		this.AttackLineUpList[9].transform.Find("Index").GetComponent<UILabel>().text = pitcherNumber.ToString();
		this.AttackLineUpList[9].transform.Find("Name").GetComponent<UILabel>().text = aiplayer.GetCardBaseInfo().GetName();
		this.AttackLineUpList[9].transform.Find("Position").GetComponent<UILabel>().text = Utility.GetDefPositionString((BPLAYER_DEF_POSITION)aiplayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition());
		this.AttackLineUpList[9].transform.Find("Grade").GetComponent<UISprite>().spriteName = IconConverter.GetKindImage(aiplayer.GetCardBaseInfo().GetKind(), aiplayer.GetCardBaseInfo().IsSeCard());
		// With m_LineUp at 0, this highlights the first batter and leaves the cursor at 1.
		this.SetFocusLineUp();
	}

	/// <summary>
	/// All ten row backgrounds are reset first so only row idx keeps "entry_list_2". idx must be
	/// 0-9.
	/// </summary>
	public void SetCurLineUpCard(int idx, PlayerCard card)
	{
		this.m_CurPlayerCard.gameObject.SetActive(true);
		this.m_CurPlayerCard.DisplayPlayerCard(card, PLAYERCARD_L_BACKTYPE.POSITION);
		for (int i = 0; i < 10; i++)
		{
			this.AttackLineUpList[i].transform.Find("bg").GetComponent<UISprite>().spriteName = "entry_list_1";
		}
		this.AttackLineUpList[idx].transform.Find("bg").GetComponent<UISprite>().spriteName = "entry_list_2";
	}

	/// <summary>
	/// m_LineUp is a cursor where 0-8 are batters and 9 is the pitcher, and the incremented value
	/// is returned. Trace: a call at 9 shows the pitcher and returns 10. A call at 10 finds no
	/// player, changes no card and returns 11. At 11, calls return 11 unchanged.
	/// </summary>
	public int SetFocusLineUp()
	{
		if (this.m_LineUp == 11)
		{
			return this.m_LineUp;
		}
		AIPlayer aIPlayer = null;
		HDLSceneManager hdlsceneManager = (HDLSceneManager)GlobalData.GetGameManager();
		// The batter loop below only matches 0-8, so at 9 the pitcher chosen here survives.
		if (this.m_LineUp == 9)
		{
			aIPlayer = hdlsceneManager.GetAIPlayerManager().m_AttackTeam.GetPitcher();
		}
		for (BATTER_LINEUP batter_LINEUP = BATTER_LINEUP.eBL_NUM_1; (int)batter_LINEUP < 9; batter_LINEUP++)
		{
			if (this.m_LineUp == (int)batter_LINEUP)
			{
				aIPlayer = hdlsceneManager.GetAIPlayerManager().m_AttackTeam.GetBatter(batter_LINEUP);
				break;
			}
		}
		if (aIPlayer != null)
		{
			this.SetCurLineUpCard(this.m_LineUp, aIPlayer.m_AIPlayerData.GetPlayerCardInfo());
		}
		this.m_LineUp++;
		return this.m_LineUp;
	}

	private UnityEngine.GameObject m_DefencePositionGroup;

	private UISprite m_DefencePositionTeamLogo;

	private UnityEngine.GameObject m_DefencePositionTeamName;

	private PlayerCardDisPlay_s[] m_PlayerCard;

	private UnityEngine.GameObject m_LineUpGroup;

	private UnityEngine.GameObject[] AttackLineUpList = new UnityEngine.GameObject[10];

	private UILabel m_AttackLineUpTeamName;

	private UISprite m_AttackLogo;

	/// <summary>
	/// The focus cursor advanced by SetFocusLineUp. It is public, so outside code can read or
	/// reposition it.
	/// </summary>
	public int m_LineUp;

	private PlayerCardDisplay m_CurPlayerCard;
}
