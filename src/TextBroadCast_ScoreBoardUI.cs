/*
 * Keeps a text-broadcast scoreboard in step with the simulation: team names, board backgrounds,
 * inning, out lights, score labels, and a rolling two-digit score display with a final result
 * stamp. Initialize caches the scene objects and must run before OnEnter. OnEnter sets the static
 * parts and snaps the digits to the current scores. UpdateScoreBoard and GameEnd both go through
 * SetCurScoreboard, which compares new scores with the last shown ones. When a team gains points,
 * a chain of tweens counts its digits up one point per step. m_currentAnicount, m_Tweencount and
 * m_bUpdateScore are shared by that chain through OnAniFinish.
 */
using UnityEngine;

class TextBroadCast_ScoreBoardUI
{
    UILabel m_HomeTeamTotalScore;
    UILabel m_AwayTeamTotalScore;
    GameObject m_ScoreBoardHomePlayer;
    GameObject m_ScoreBoardAwayPlayer;
    UILabel m_ScoreBoardHomeTeamName;
    UILabel m_ScoreBoardAwayTeamName;
    GameObject m_ScoreBoardFocusHomeTeam;
    GameObject m_ScoreBoardFocusAwayTeam;
    UISprite m_HomeTeamBoardBack;
    UISprite m_AwayTeamBoardBack;
    UILabel m_InningText;
    GameObject[] m_OutCount;

    GameObject m_CurScoreGroup;
	
	UITexture	m_HomeLogo;
	UITexture	m_AwayLogo;
	
	/// <summary>
	/// Index 0 is the units digit and index 1 the tens digit; these sprites show the value before a
	/// step.
	/// </summary>
	private UISprite[] m_HomeScore = new UISprite[2];
	private UISprite[] m_AwayScore = new UISprite[2];
	
	/// <summary>
	/// Digits that slide in during a step, showing the value one point higher.
	/// </summary>
	private UISprite[] m_HomeScoreNew = new UISprite[2];
	private UISprite[] m_AwayScoreNew = new UISprite[2];
	

	
	/// <summary>
	/// Last score shown on the rolling digits, compared against the simulation to count new points.
	/// </summary>
	int m_CurHomeScore;
	int m_CurAwayScore;
	
	/// <summary>
	/// True when the running roll belongs to home, false for away; it keeps its old value when
	/// neither side scores.
	/// </summary>
	bool m_bUpdateScore = true;
	/// <summary>
	/// Points still to roll, one per completed step.
	/// </summary>
	int m_currentAnicount;
	/// <summary>
	/// Tweens still running in the current step, either 2 or 4; a step ends when this reaches zero.
	/// </summary>
	int m_Tweencount;
    
    // 게임 결과
    GameObject m_ResultStamp;
    GameObject m_ResultWin;
    GameObject m_ResultLose;

    GameObject m_ResultGroup;

    TextBroadCastSceneManager m_Manager;

    public TextBroadCast_ScoreBoardUI()
    {

    }

    /// <summary>
    /// Finds all objects by name; ScoreBoard and Result_Group are hidden last, after their children
    /// have been found.
    /// </summary>
    public void Initialize(TextBroadCastSceneManager manager)
    {
        m_Manager = manager;

        // Score Board UI.
        m_OutCount = new GameObject[2];
        m_OutCount[0] = GameObject.Find("T_OUTBTN1");
        m_OutCount[1] = GameObject.Find("T_OUTBTN2");
        m_InningText = GameObject.Find("T_InningText").GetComponent<UILabel>();
		
        m_ScoreBoardHomeTeamName = GameObject.Find("T_BTeamText").GetComponent<UILabel>();
        m_ScoreBoardAwayTeamName = GameObject.Find("T_ATeamText").GetComponent<UILabel>();

        m_ScoreBoardFocusHomeTeam = GameObject.Find("T_BActive");
        m_ScoreBoardFocusAwayTeam = GameObject.Find("T_AActive");
		
		m_ScoreBoardHomePlayer = GameObject.Find("T_BIconPlayer");
		m_ScoreBoardAwayPlayer = GameObject.Find("T_AIconPlayer");

        m_HomeTeamTotalScore = GameObject.Find("T_BPoint").GetComponent<UILabel>();
        m_AwayTeamTotalScore = GameObject.Find("T_APoint").GetComponent<UILabel>();

        m_HomeTeamBoardBack = GameObject.Find("T_BTeamBoard").GetComponent<UISprite>();
        m_AwayTeamBoardBack = GameObject.Find("T_ATeamBoard").GetComponent<UISprite>();

        m_CurScoreGroup = GameObject.Find("ScoreBoard");
        // Logos are looked up under ScoreBoard through the transform rather than GameObject.Find.
        m_HomeLogo = m_CurScoreGroup.transform.Find("HomeLogo").GetComponent<UITexture>();
		m_AwayLogo = m_CurScoreGroup.transform.Find("AwayLogo").GetComponent<UITexture>();
        for (int i = 0; i < 2; i++)
        {
            m_HomeScore[i] = GameObject.Find("HomeScore" + (i + 1).ToString()).GetComponent<UISprite>();
            m_HomeScoreNew[i] = GameObject.Find("HomeScore_New" + (i + 1).ToString()).GetComponent<UISprite>();
            m_AwayScore[i] = GameObject.Find("AwayScore" + (i + 1).ToString()).GetComponent<UISprite>();
            m_AwayScoreNew[i] = GameObject.Find("AwayScore_New" + (i + 1).ToString()).GetComponent<UISprite>();
        }


        m_ResultStamp = GameObject.Find("GameResult");


        m_ResultWin = GameObject.Find("MLB14_Eff_B_Result_Win");
        m_ResultLose = GameObject.Find("MLB14_Eff_B_Result_Lose");
        // The score group stays hidden until SetCurScoreboard sees a change or a game result.
        m_CurScoreGroup.SetActive(false);

        m_ResultGroup = GameObject.Find("Result_Group");
        m_ResultGroup.SetActive(false);
    }

    // 외부 호출 함수
    //
    public void OnEnter()
    {
        // Exactly one of the two player icons shows, chosen by whether the local side is playing
        // at home.
        m_ScoreBoardAwayPlayer.SetActive(!GlobalData.IsMyHomeGround());

        m_ScoreBoardHomePlayer.SetActive(GlobalData.IsMyHomeGround());

        BTeam team = null;
        BPlayerTeam team2 = null;

        HDLSceneManager man = (HDLSceneManager)GlobalData.GetGameManager();
        BTeamTBL table = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
        BPlayerTeamTBL table2 = (BPlayerTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL);

        // Any failed lookup logs and returns early. Later steps, including resetting the score
        // digits, are then skipped for that call.
        if (table.FindFromTBL(man.m_homeTeamUID, out team) != true)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + man.m_homeTeamUID);
            return;
        }
        if (table2.FindFromTBL(team.m_Team, out team2) != true)
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
            return;
        }
        m_ScoreBoardHomeTeamName.GetComponent<UILabel>().text = team.m_Name;
        // Both board backgrounds are set only after the home lookups succeed, before the away team
        // is resolved.
        m_HomeTeamBoardBack.spriteName = BCommonGroundTBL.GetScoreBaord(BTeamTBL.GetGroundIdx(man.m_homeTeamUID));
        m_AwayTeamBoardBack.spriteName = BCommonGroundTBL.GetScoreBaord(BTeamTBL.GetGroundIdx(man.m_awayTeamUID));
        if (table.FindFromTBL(man.m_awayTeamUID, out team) != true)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + man.m_awayTeamUID);
            return;
        }
        if (table2.FindFromTBL(team.m_Team, out team2) != true)
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
            return;
        }
        m_ScoreBoardAwayTeamName.GetComponent<UILabel>().text = team.m_Name;
        
		m_HomeTeamTotalScore.text = string.Empty;
        m_AwayTeamTotalScore.text = string.Empty;

		
		// Team slot 1 is treated as home and slot 0 as away, here and in SetCurScoreboard.
		m_CurHomeScore = m_Manager.m_SimulationManager.m_Team[1].m_Score;
		m_CurAwayScore = m_Manager.m_SimulationManager.m_Team[0].m_Score;
		
		// stop
		StopScoreAnimation(m_HomeScore, m_HomeScoreNew, m_CurHomeScore);
		StopScoreAnimation(m_AwayScore, m_AwayScoreNew, m_CurAwayScore);
        
        UpdateScoreBoard();
        
        ActiveFocusHomeTeam();
    }
    /// <summary>
    /// Always writes both total labels, then returns early if nothing changed and this is not the
    /// end of the game. Otherwise it shows the group and, at game end, the win or lose effect. It
    /// then starts a roll for whichever team gained points, checking home first.
    /// </summary>
    public void SetCurScoreboard(bool bResult)
    {
        int nHome = m_Manager.m_SimulationManager.m_Team[1].m_Score;
        int nAway = m_Manager.m_SimulationManager.m_Team[0].m_Score;
		
		m_HomeTeamTotalScore.text = nHome.ToString();
        m_AwayTeamTotalScore.text = nAway.ToString();
		
		// Compares against the scores cached from the last call, not against the labels.
		if(nHome == m_CurHomeScore && (m_CurAwayScore == nAway) && bResult == false)
			return;

        m_CurScoreGroup.SetActive(true);

        if (bResult)
        {
            // A win means home ahead while on home ground; any other outcome, ties included, is a
            // win only when not on home ground.
            bool bWin = false;
            if (nHome > nAway)
            {
                if (GlobalData.IsMyHomeGround() == true)
                    bWin = true;
            }
            else
            {
                if (GlobalData.IsMyHomeGround() == false)
                    bWin = true;
            }

            m_ResultWin.SetActive(bWin);
            m_ResultLose.SetActive(!bWin);
            m_ResultGroup.SetActive(true);

            // The fade tween is reset and the panel forced opaque, so the final board stays
            // visible.
            m_CurScoreGroup.GetComponent<TweenAlpha>().Reset(); 
			m_CurScoreGroup.GetComponent<UIPanel>().alpha = 1.0f;
        }
        else
        {
            if(m_ResultGroup.activeSelf == false)   // Result 화면에서 스코어가 얻어지기 때문에 tween이 동작되면 안보인다
                m_Manager.m_TweenManager.ResetPlayAll(m_CurScoreGroup, TextBroadCastSceneManager.INTERVARSPEED, 0);
        }

        m_ResultStamp.SetActive(bResult);
		
		// Saved so an unfinished roll keeps its remaining steps when this call finds no new
		// points.
		int nRemainAnicount = m_currentAnicount;
		m_currentAnicount = nHome - m_CurHomeScore;
		m_CurHomeScore = nHome;
		
		// Home wins priority. If both teams gained in one update, only home rolls; away's cached
		// score still updates and its digits are snapped by StopScoreAnimation below.
		if(m_currentAnicount>0)
		{
			UpdateScoreAnimation(m_HomeScore, m_HomeScoreNew, m_CurHomeScore);
			m_bUpdateScore = true;
		}
		else
		{
			// Checked only when home did not gain points.
			m_currentAnicount = nAway - m_CurAwayScore;
			m_CurAwayScore = nAway;
			
			if(m_currentAnicount>0)
			{
				UpdateScoreAnimation(m_AwayScore, m_AwayScoreNew, m_CurAwayScore);
				m_bUpdateScore = false;
			}
		}
		// A roll still running keeps its remaining steps when no new point came in.
		if(m_currentAnicount <= 0)
			m_currentAnicount = nRemainAnicount;

        
		// 애니가 동작이 안되는 경우가 있어 계속 스코어를 지워준다
        if (m_bUpdateScore)                                 
        {
            // Snaps the team not being rolled to its cached score, so a stalled animation cannot
            // leave stale digits.
            StopScoreAnimation(m_AwayScore, m_AwayScoreNew, m_CurAwayScore);
        }
        else
        {
            StopScoreAnimation(m_HomeScore, m_HomeScoreNew, m_CurHomeScore);
        }
    }

    /// <summary>
    /// Resets all four tweens and writes the score directly into the "old" sprites. For example, 27
    /// gives units 7 and tens 2.
    /// </summary>
    private void StopScoreAnimation(UISprite[] old, UISprite[] cur, int score)
    {
        old[0].GetComponent<TweenPosition>().Reset();
        old[1].GetComponent<TweenPosition>().Reset();

        cur[0].GetComponent<TweenPosition>().Reset();
        cur[1].GetComponent<TweenPosition>().Reset();

        // Only two digits are shown, so the display is laid out for scores 0 to 99.
        int nUnit = score % 10;
        int nTenUnit = score / 10;

        old[0].spriteName = "score_num_" + nUnit.ToString() + "_active";
        old[1].spriteName = "score_num_" + nTenUnit.ToString() + "_active";
    }

    /// <summary>
    /// Plays one +1 step from score − m_currentAnicount. Example, score 12 with 3 to go: the start
    /// is 9. Units roll 9→0 and tens roll 0→1, which is 4 tweens. The next steps roll 10→11, then
    /// 11→12, 2 tweens each.
    /// </summary>
    private void UpdateScoreAnimation(UISprite[] old, UISprite[] cur, int score)
    {
		// Integer division and modulo split the starting value into tens and units digits.
		int nTenUnit = (score - m_currentAnicount) / 10;
        int nUnit = (score - m_currentAnicount) % 10;

        old[0].spriteName = "score_num_" + nUnit.ToString() + "_active";
        old[1].spriteName = "score_num_" + nTenUnit.ToString() + "_active";

        // A units digit of 9 wraps its new sprite to 0 instead of 10.
        if(nUnit+1 == 10)
            cur[0].spriteName = "score_num_" + 0 + "_active";
        else
            cur[0].spriteName = "score_num_" + (nUnit + 1).ToString() + "_active";

        PlayTween(old[0].GetComponent<TweenPosition>());
        PlayTween(cur[0].GetComponent<TweenPosition>());

		// Must be set before the tweens finish, since OnAniFinish counts it down.
		m_Tweencount = 2;

        // The tens digit animates only on a carry; otherwise its tweens are reset so it stays
        // still.
        if (nUnit + 1 == 10)
        {
            cur[1].spriteName = "score_num_" + (nTenUnit + 1).ToString() + "_active";
            PlayTween(old[1].GetComponent<TweenPosition>());
            PlayTween(cur[1].GetComponent<TweenPosition>());
            m_Tweencount = 4;
        }
        else
        {
            old[1].GetComponent<TweenPosition>().Reset();
            cur[1].GetComponent<TweenPosition>().Reset();
        }
    }

    /// <summary>
    /// Plays once, sped up by INTERVARSPEED, and reports each finish to OnAniFinish.
    /// </summary>
    private void PlayTween(TweenPosition tween)
    {
        tween.style = UITweener.Style.Once;
        // For example, a default duration of 1.0 with a speed of 2 plays for 0.5.
        tween.duration = tween.DefaultDuration / TextBroadCastSceneManager.INTERVARSPEED;
        tween.ResetPlay();

        // Assigned rather than added, so every digit tween has exactly one finish handler.
        tween.onFinish = OnAniFinish;
    }

    /// <summary>
    /// Called once per finished tween; only the last tween of a step moves on to the next step.
    /// </summary>
    private void OnAniFinish(UITweener go)
    {
        
         
        m_Tweencount--;

        if (m_Tweencount == 0)
        {
            // One point has finished rolling; the next step starts only while points remain.
            m_currentAnicount--;

            if(m_currentAnicount > 0)
            {
                if (m_bUpdateScore)
                {
                    UpdateScoreAnimation(m_HomeScore, m_HomeScoreNew, m_CurHomeScore);
                }
                else
                {
                    UpdateScoreAnimation(m_AwayScore, m_AwayScoreNew, m_CurAwayScore);
                }

                
            }
        }
    }
    public void UpdateScoreBoard()
    {
        // inning text setting.
        if (m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
        {
            // Top and bottom of the inning use different string-table formats, each filled with
            // the inning number.
            m_InningText.text = string.Format(BCommonStringTBL.GetStringG(1020040), m_Manager.m_SimulationManager.m_Inning.ToString());
        }
        else
        {
            m_InningText.text = string.Format(BCommonStringTBL.GetStringG(1020041), m_Manager.m_SimulationManager.m_Inning.ToString());
        }

        // out count setting.
        SetOutCount(m_Manager.m_SimulationManager.m_OutCount);

        // Passing false lets an unchanged score return early without showing the score group.
        this.SetCurScoreboard(false);
    }

    public void GameEnd()
    {
        this.SetCurScoreboard(true);
    }
    


    // 내부 호출 함수
    //
    void SetOutCount(int Count)
    {
        // Zero to two outs light that many icons; any other value, three included, hides both.
        switch (Count)
        {
            case 0: m_OutCount[0].SetActive(false); m_OutCount[1].SetActive(false); break;
            case 1: m_OutCount[0].SetActive(true); m_OutCount[1].SetActive(false); break;
            case 2: m_OutCount[0].SetActive(true); m_OutCount[1].SetActive(true); break;
            default: m_OutCount[0].SetActive(false); m_OutCount[1].SetActive(false); break;
        }
    }
    public void ActiveFocusHomeTeam()
    {
        // The batting side gets the focus mark: away during the top of the inning, home otherwise.
        if(m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
        {
            m_ScoreBoardFocusHomeTeam.SetActive(false);
            m_ScoreBoardFocusAwayTeam.SetActive(true);
        }
        else
        {
            m_ScoreBoardFocusHomeTeam.SetActive(true);
            m_ScoreBoardFocusAwayTeam.SetActive(false);
        }
    }
    /// <summary>
    /// Only true changes anything; false leaves the panel alpha as it is.
    /// </summary>
    public void ScoreBoardAlpha(bool nGameEnd)
    {
        if (nGameEnd)
        {
            m_CurScoreGroup.GetComponent<UIPanel>().alpha = 1.0f;
        }
    }
}
