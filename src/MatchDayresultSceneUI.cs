/*
 * Drives the match-day result screen. Awake binds the score labels, logos, result label and three
 * sub-views. SetMatchResult fills them from a finished simulation, treating m_Team[1] as home and
 * m_Team[0] as away. The sub-views switch between the inning record, the inning score table and
 * the player record list, and closing the player record returns to the inning record through its
 * exit delegate. OnOk leaves for the match-day lobby and records daily-mission progress with the
 * point total that SetData produced.
 */
using UnityEngine;

public class MatchDayresultSceneUI : MonoBehaviour
{
    private UILabel m_HomeTeamScore;
    private UILabel m_AwayTeamScore;
    private UISprite m_HomeTeamLogo;
    private UISprite m_AwakyTeamLogo;
    private UILabel m_GameResult;

    private InningScoreUI m_InningScoreUI;
    private InningRecordUI m_InningRecordUI;
    private PlayerRecordUI m_PlayerRecordUI;
    private GameObject GameResultMainGroup;

    /// <summary>
    /// Holds the value that InningRecordUI.SetData returns inside SetMatchResult. OnOk passes it to
    /// AddSystemDailyMissionRecord, and it stays 0 if SetMatchResult returned before SetData.
    /// </summary>
    private int m_DailyMissionTotalPoint = 0;
    private bool m_DailyMissionGameResult = false;

	public void Awake()
    {		
		m_HomeTeamScore = GameObject.Find("HomeTeamScore").GetComponent<UILabel>();
		m_AwayTeamScore = GameObject.Find("AwayTeamScore").GetComponent<UILabel>();
		m_HomeTeamLogo = GameObject.Find("HomeTeamLogo").GetComponent<UISprite>();
		m_AwakyTeamLogo = GameObject.Find("AwayTeamLogo").GetComponent<UISprite>();
		m_GameResult = GameObject.Find("GameResult").GetComponent<UILabel>();

		m_InningRecordUI = GameObject.Find("InningRecordGroup").GetComponent<InningRecordUI>();
		m_PlayerRecordUI = GameObject.Find("PlayerRecordGroup").GetComponent<PlayerRecordUI>();

		// InningScoreUI is created with new rather than found as a component, so AttachUI must
		// bind it before any Show or Set call.
		m_InningScoreUI = new InningScoreUI();
		m_InningScoreUI.AttachUI();

        GameResultMainGroup = GameObject.Find("GameResultMainGroup");
		// The delegate must be set before the OnExit call below, which invokes it. OnExit hides
		// the player record and runs OnGameRecord, so the screen opens on the inning record.
		m_PlayerRecordUI.exit = OnPlayerRecordExit;

		m_PlayerRecordUI.OnExit();
    }

    void Start()
    {
	}

	public void OnOk()
	{	
		// The lobby scene is pushed before the mission records are added.
		GlobalData.GetLevelManager().PushScene(GameScene.MatchDayLobby);
		
		// Mission record 71 is added only when m_HandPlay is set, while record 72 is added on
		// every confirm.
		if (Singlton<MatchDayManager>.I.m_HandPlay)
        {
            GlobalData.GetLevelManager().m_MissionManager.AddSystemDailyMissionRecord(71, 1, false, false, true);
		}

		GlobalData.GetLevelManager().m_MissionManager.AddSystemDailyMissionRecord(72, m_DailyMissionTotalPoint);
	}

	public bool OnBackBtn()
	{
		// Back first closes an open player record, which returns to the inning record. Only when
		// the player record is already closed does back leave the screen through OnOk.
		if(m_PlayerRecordUI.gameObject.activeSelf)
		{
			m_PlayerRecordUI.OnExit();
		}
		else
		{
			OnOk();
		}
		
		return true;
	}
		
	public void OnPlayerRecordExit()
 	{
		OnGameRecord();
	}
	
	public void OnGameRecord()
 	{
		// The record and score views share the main group: this call shows the record and hides
		// the score table, and OnGameScore does the opposite.
		GameResultMainGroup.SetActive(true);
		m_InningScoreUI.ShowUI(false);
		m_InningRecordUI.gameObject.SetActive(true);
	}
	
	public void OnGameScore()
	{
		m_InningScoreUI.ShowUI(true);
		m_InningRecordUI.gameObject.SetActive(false);
	}

    public void OnPlayerStatus()
	{
		// The player record replaces the whole main group rather than sitting beside it.
		m_PlayerRecordUI.gameObject.SetActive(true);
		GameResultMainGroup.SetActive(false);
	}

	public void SetMatchResult(AISimulationManager simul)
	{
		OnGameRecord();
		m_PlayerRecordUI.gameObject.SetActive(false);

		// UID Check
		TeamID tID0 = null;
		TeamID tID1 = null;

		TeamIDTBL teamIDTBL = (TeamIDTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL);

		// m_Team[1] maps to tID0 and the home side, and m_Team[0] maps to tID1 and the away side.
		// A missing ID logs an error and returns before any score, inning record or mission point
		// is set.
		if (!teamIDTBL.FindFromTBL(simul.m_Team[1].m_UID, out tID0))
		{
			Debug.LogError("TeamIDTBL ID not Exist!! ID : " + simul.m_Team[1].m_UID);
			return;
		}

		if (!teamIDTBL.FindFromTBL(simul.m_Team[0].m_UID, out tID1))
		{
			Debug.LogError("TeamIDTBL ID not Exist!! ID : " + simul.m_Team[0].m_UID);
			return;
		}

		m_HomeTeamScore.text = simul.m_Team[1].m_Score.ToString();
		m_AwayTeamScore.text = simul.m_Team[0].m_Score.ToString();
		m_HomeTeamLogo.spriteName = TeamIDTBL.GetIcon(tID0.m_UID, TEAM_ICON.SIZE_76x33);
		m_AwakyTeamLogo.spriteName = TeamIDTBL.GetIcon(tID1.m_UID, TEAM_ICON.SIZE_76x33);
		
		// offensive record
		m_DailyMissionTotalPoint = m_InningRecordUI.SetData();
		m_InningRecordUI.SetTeamName(tID0.m_Initial, tID1.m_Initial);

		// inning score
		m_InningScoreUI.SetTeamName(tID0.m_Initial, tID1.m_Initial);
		m_InningScoreUI.SetRun(simul.m_Team[1].m_Score, simul.m_Team[0].m_Score);
		m_InningScoreUI.SetHit(simul.m_Team[1].m_HCount, simul.m_Team[0].m_HCount);
		m_InningScoreUI.SetBall(simul.m_Team[1].m_BBCount, simul.m_Team[0].m_BBCount);

		m_InningScoreUI.ClearLIst();
		for (int i = 0; i < simul.m_Inning; ++i)
		{
            // Every inning except the last is written as scored. In the last inning, if home leads
            // overall and scored 0 in that inning, home's cell shows X instead of 0. For example,
            // with 9 innings, a 4 to 2 home lead and 0 home runs in the ninth, the ninth shows X
            // for home and away's figure.
            if (i + 1 == simul.m_Inning)
            {
                bool homeWin = false;
                if (simul.m_Team[1].m_Score > simul.m_Team[0].m_Score && simul.m_Team[1].GetInningScore(i) == 0)
                {
                    homeWin = true;
                }

                if (homeWin)
                {
                    m_InningScoreUI.AddInningScore(i + 1, "X", simul.m_Team[0].GetInningScore(i).ToString());
                }
                else
                {
                    m_InningScoreUI.AddInningScore(i + 1, simul.m_Team[1].GetInningScore(i).ToString(), simul.m_Team[0].GetInningScore(i).ToString());
                }
            }
            else
            {
                m_InningScoreUI.AddInningScore(i + 1, simul.m_Team[1].GetInningScore(i).ToString(), simul.m_Team[0].GetInningScore(i).ToString());
            }
		}
        
		bool bHome = false;
		// A tie goes to the else branch, so m_Team[0] supplies the winning and save pitchers and
		// bHome stays false.
		if (simul.m_Team[1].m_Score > simul.m_Team[0].m_Score)
		{
			bHome = true;
			m_InningScoreUI.SetWinningPitcher(simul.m_Team[1].GetRecordPlayer(PLAYERCARD_RECORD.WIN));
			m_InningScoreUI.SetSavePitcher(simul.m_Team[1].GetRecordPlayer(PLAYERCARD_RECORD.SAVE));
			m_InningScoreUI.SetLosingPitcher(simul.m_Team[0].GetRecordPlayer(PLAYERCARD_RECORD.LOSE));
		}
		else
		{
			bHome = false;
			m_InningScoreUI.SetWinningPitcher(simul.m_Team[0].GetRecordPlayer(PLAYERCARD_RECORD.WIN));
			m_InningScoreUI.SetSavePitcher(simul.m_Team[0].GetRecordPlayer(PLAYERCARD_RECORD.SAVE));
			m_InningScoreUI.SetLosingPitcher(simul.m_Team[1].GetRecordPlayer(PLAYERCARD_RECORD.LOSE));
		}
	
		// Called once, after every inning row has been added.
		m_InningScoreUI.RepositionList();

		// player record
		m_PlayerRecordUI.SetTodayPlayerRecord(simul);
		
		// result
		bool bMyTeamHome = false;
		AISimulationTeam myTeam = null;

		// The player's team is home when its stored team UID equals m_Team[1]'s UID.
		if (GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == simul.m_Team[1].m_UID)
		{
			bMyTeamHome = true;
			myTeam = simul.m_Team[1];
		}
		else
		{
			myTeam = simul.m_Team[0];
		}

		// The game counts as won when the side that won (bHome) is the side the player's team is
		// on, so a tie shows WIN for the away team. The bracketed prefix is a colour tag for the
		// label.
		if (bHome == bMyTeamHome)
		{
			m_GameResult.text = "[C90101]WIN";
            m_DailyMissionGameResult = true;
		}
		else
		{
			m_GameResult.text = "[7D8FC5]LOSE";
            m_DailyMissionGameResult = false;
        }
	}
}
