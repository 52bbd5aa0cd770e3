/*
 * Drives two in-game overlays: a score board that shows the running score, the final result with
 * win or lose effects and music, and an inning-continue prompt, plus an inning-change panel
 * listing the next three batters and each team's runs, hits and balls. Both classes look up their
 * widgets by scene object name in Initialize, which has to run before any other method, and then
 * switch widget groups on and off in OnEnter and OnExit for each UI state. The score board keeps
 * its own copy of each team's displayed score. SetScore compares that copy with the game manager's
 * points and animates the digits up one point at a time, and OnAniFinish starts each next step
 * once all of the current step's tweens have finished. Update counts toward an automatic game end
 * once the result is shown, and both that timer and the buttons hand control back to the scene
 * manager.
 */
using UnityEngine;


////////////////////////////////////////////////////////////////////
public class HDLGameResultUI
{
	GameObject			m_ScoreGroup;
	GameObject			m_ResultGroup;
	UITexture			m_HomeLogo;
	/// <summary>
	/// Two-digit score sprites: index 0 holds the ones digit and index 1 the tens digit. The plain
	/// arrays show the current digits and the New arrays show the incoming digits that tween in
	/// during a score change.
	/// </summary>
	UISprite[]			m_HomeScore = new UISprite[2];
	UISprite[]			m_HomeScoreNew = new UISprite[2];
	UISprite[]			m_AwayScore = new UISprite[2];
	UISprite[]			m_AwayScoreNew = new UISprite[2];
	UITexture			m_AwayLogo;
	GameObject			m_ResultStamp;
	GameObject			m_ResultWin;
	GameObject			m_ResultLose;

    // Current Score
    int m_nHomeScore;
    int m_nAwayScore;
    /// <summary>
    /// Number of one-point steps still to animate for the side that scored. It is decremented in
    /// OnAniFinish.
    /// </summary>
    int m_currentAnicount;
	/// <summary>
	/// Tweens still running in the current step: 2 normally, 4 when the ones digit wraps and the
	/// tens digit moves too.
	/// </summary>
	int m_Tweencount;
	/// <summary>
	/// Tells OnAniFinish which side's sprites to animate for the remaining steps.
	/// </summary>
	bool m_bHomeUpdateScore = true;
	
	bool bGameEnd;
	/// <summary>
	/// Seconds accumulated by Update since the result was shown. It is reset to zero when the auto
	/// end fires.
	/// </summary>
	public float m_GameEndAutoTime;

    GameObject              m_InningContinue_Group;
    UIImageButton          m_InningContinueOk;

    // GameInningContinue
    UILabel                 m_InningContinue_End;

    // Base
    public void Initialize()
    {
		// Every lookup uses GameObject.Find, which only sees active objects, so these groups must
		// be active when this runs. The inning-continue group is hidden only at the end of this
		// method.
		m_ScoreGroup = GameObject.Find("ScoreBoard");
		m_ResultGroup = GameObject.Find("Result_Group");
		m_InningContinue_Group = GameObject.Find("InningContinue_Group");
		
		m_HomeLogo = GameObject.Find("HomeLogo").GetComponent<UITexture>();
		for(int i=0;i<2;++i)
		{
			m_HomeScore[i] = GameObject.Find("HomeScore"+(i+1)).GetComponent<UISprite>();
			m_HomeScoreNew[i] = GameObject.Find("HomeScore_New"+(i+1)).GetComponent<UISprite>();
			m_AwayScore[i] = GameObject.Find("AwayScore"+(i+1)).GetComponent<UISprite>();
			m_AwayScoreNew[i] = GameObject.Find("AwayScore_New"+(i+1)).GetComponent<UISprite>();
		}
		m_AwayLogo = GameObject.Find("AwayLogo").GetComponent<UITexture>();
		m_ResultStamp = GameObject.Find("GameResult");
		m_ResultWin = GameObject.Find("MLB14_Eff_B_Result_Win");
		m_ResultLose = GameObject.Find("MLB14_Eff_B_Result_Lose");
		m_InningContinue_End = GameObject.Find("inning_Explain_end").GetComponent<UILabel>();
        m_InningContinueOk = GameObject.Find("Inningcontinue_Ok").GetComponent<UIImageButton>();
        // The OK and End buttons of the inning-continue prompt route to GoNextInning and
        // GameResult, and the GameEnd button skips the result screen.
        m_InningContinueOk.onClick = new UIImageButton.VoidDelegate(OnGameInningContinue_OK);
        GameObject.Find("Inningcontinue_End").GetComponent<UIImageButton>().onClick = new UIImageButton.VoidDelegate(OnGameInningContinue_Cancel);
        GameObject.Find("GameEnd").GetComponent<UIButton>().ClickDelegate = OnGameEnd;
        m_InningContinue_Group.SetActive(false);
    }

    public void InitData()
    {
		BTeam pTeam;
		HDLSceneManager			nGameMng	= (HDLSceneManager)GlobalData.GetGameManager();
        var nTBLMng = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);

        // If either team is missing from the team table, the method logs an error and returns
        // early, leaving the later logos, scores and tween resets untouched.
        if (false == nTBLMng.FindFromTBL(nGameMng.m_homeTeamUID, out pTeam))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + nGameMng.m_homeTeamUID);
            return;
        }
		var strTemp = TeamIDTBL.GetIcon(pTeam.m_Team, TEAM_ICON.SIZE_256x256);
		m_HomeLogo.mainTexture = AssetBundleManager.LoadAssetBundleDataNew2(("AssetBundle_MLB_UITexture_" + strTemp), "MLB_UITexture/" + strTemp, false) as Texture;
	
		if (false == nTBLMng.FindFromTBL(nGameMng.m_awayTeamUID, out pTeam))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + nGameMng.m_awayTeamUID);
            return;
        }
		strTemp = TeamIDTBL.GetIcon(pTeam.m_Team, TEAM_ICON.SIZE_256x256);
		m_AwayLogo.mainTexture = AssetBundleManager.LoadAssetBundleDataNew2(("AssetBundle_MLB_UITexture_" + strTemp), "MLB_UITexture/" + strTemp, false) as Texture;
	
		
        // Seeds the displayed scores so that the first SetScore only animates points gained after
        // this call.
        m_nHomeScore = nGameMng.m_HomeTeamPoint;
        m_nAwayScore = nGameMng.m_AwayTeamPoint;
		
		// Restores each ones-digit tween to its default duration before any score animation plays.
		m_HomeScore[0].GetComponent<TweenPosition>().duration = m_HomeScore[0].GetComponent<TweenPosition>().DefaultDuration;
		m_HomeScoreNew[0].GetComponent<TweenPosition>().duration = m_HomeScoreNew[0].GetComponent<TweenPosition>().DefaultDuration;
		m_AwayScore[0].GetComponent<TweenPosition>().duration = m_AwayScore[0].GetComponent<TweenPosition>().DefaultDuration;
		m_AwayScoreNew[0].GetComponent<TweenPosition>().duration = m_AwayScoreNew[0].GetComponent<TweenPosition>().DefaultDuration;
		
		m_HomeScore[0].GetComponent<TweenPosition>().Reset();
		m_HomeScoreNew[1].GetComponent<TweenPosition>().Reset();
		m_AwayScore[0].GetComponent<TweenPosition>().Reset();
		m_AwayScoreNew[1].GetComponent<TweenPosition>().Reset();
		
							
    }


    public void OnEnter()
    {
		// Makes the panel fully visible and snaps both boards to the manager's points without
		// animation, so no pending step carries over.
		m_ScoreGroup.GetComponent<UIPanel>().alpha = 1.0f;
        HDLSceneManager nGameMng = (HDLSceneManager)GlobalData.GetGameManager();
        m_nHomeScore = nGameMng.m_HomeTeamPoint;
        m_nAwayScore = nGameMng.m_AwayTeamPoint;
		
		StopScoreAnimation(m_HomeScore, m_HomeScoreNew, m_nHomeScore);
		StopScoreAnimation(m_AwayScore, m_AwayScoreNew, m_nAwayScore);
    }

    public void OnExit()
    {
        m_ScoreGroup.SetActive(false);
    }

    public void ShowScore()
    {
        m_ScoreGroup.SetActive(true);
        SetScore();
    }

    public void HideScore()
    {
        m_ScoreGroup.SetActive(true);
    }


    /// <summary>
    /// GAMERESULT shows the board, the result group and the stamp, then arms the auto-end timer
    /// that Update checks. INNINGCONTINUE shows the prompt with its end-of-inning text.
    /// </summary>
    public void OnEnter(HDLSCENE_UI_STATE eType)
    {
        switch (eType)
        {
            case HDLSCENE_UI_STATE.GAMERESULT:
                m_ScoreGroup.SetActive(true);
                m_ScoreGroup.GetComponent<UIPanel>().alpha = 1.0f;
                m_ResultGroup.SetActive(true);
                m_ResultStamp.SetActive(true);
                SetResult();
				bGameEnd = true;
                break;

            case HDLSCENE_UI_STATE.INNINGCONTINUE:
                m_ScoreGroup.SetActive(true);
				m_InningContinue_Group.SetActive(true);
                SetInningContinue();
                break;
        }
    }
	/// <summary>
	/// This must be called each frame. About 6 seconds after the result is shown, it skips ahead as
	/// if GameEnd had been pressed. bGameEnd and the timer are cleared when it fires, so OnGameEnd
	/// runs once.
	/// </summary>
	public void Update()
	{
		if(bGameEnd==true)
		{	
			// smoothDeltaTime adds up per frame, so the threshold is reached after roughly six
			// seconds of frames. The exact time depends on frame smoothing.
			m_GameEndAutoTime += Time.smoothDeltaTime;
			if(m_GameEndAutoTime>6.0f)
			{
				bGameEnd = false;
				m_GameEndAutoTime = 0.0f;
				OnGameEnd();
			}
		}
	}

    /// <summary>
    /// Hides the groups that the matching OnEnter case showed. Other states are ignored.
    /// </summary>
    public void OnExit(HDLSCENE_UI_STATE eType)
    {
        switch (eType)
        {
            case HDLSCENE_UI_STATE.GAMERESULT:
                m_ScoreGroup.SetActive(false);
                m_ResultGroup.SetActive(false);
                break;

            case HDLSCENE_UI_STATE.INNINGCONTINUE:
                m_ScoreGroup.SetActive(false);
                m_InningContinue_Group.SetActive(false);
                break;
        }
    }



    /// <summary>
    /// Only the batting side is animated: in the top of an inning the away team bats, otherwise the
    /// home team. Example: away displayed 3, manager has 5 in the top → m_currentAnicount 2, away
    /// animates 3→4 then 4→5, and the home board snaps to its value. With no new runs, both stored
    /// scores still update but nothing animates.
    /// </summary>
    void SetScore()
    {
        HDLSceneManager nGameMng = (HDLSceneManager)GlobalData.GetGameManager();

        if (nGameMng.m_InningType == INNING_TYPE.eIT_TOP)
        {
            m_currentAnicount = nGameMng.m_AwayTeamPoint - m_nAwayScore;
            m_nAwayScore = nGameMng.m_AwayTeamPoint;
            m_nHomeScore = nGameMng.m_HomeTeamPoint;
			if(m_currentAnicount>0)
			{				
				UpdateScoreAnimation(m_AwayScore, m_AwayScoreNew, m_nAwayScore);				
				StopScoreAnimation(m_HomeScore, m_HomeScoreNew, m_nHomeScore);
				m_bHomeUpdateScore = false;
			}
        }
        else
        {
            m_currentAnicount = nGameMng.m_HomeTeamPoint  - m_nHomeScore;
            m_nHomeScore = nGameMng.m_HomeTeamPoint;
            m_nAwayScore = nGameMng.m_AwayTeamPoint;
			if(m_currentAnicount>0)
			{
				UpdateScoreAnimation(m_HomeScore, m_HomeScoreNew, m_nHomeScore);				
				StopScoreAnimation(m_AwayScore, m_AwayScoreNew, m_nAwayScore);
				m_bHomeUpdateScore = true;
			}
        }
    }
	/// <summary>
	/// Cancels all four digit tweens and writes the score straight onto the current sprites.
	/// Example: 27 → ones sprite shows 7 and tens sprite shows 2.
	/// </summary>
	void StopScoreAnimation(UISprite[] old, UISprite[] cur, int score)
	{
		old[0].GetComponent<TweenPosition>().Reset();
		old[1].GetComponent<TweenPosition>().Reset();
		cur[0].GetComponent<TweenPosition>().Reset();
		cur[1].GetComponent<TweenPosition>().Reset();
		
		int oldtemp2 = score%10;
		int oldtemp1 = score/10;
		old[0].spriteName = "score_num_" + oldtemp2 + "_active";
		old[1].spriteName = "score_num_" + oldtemp1 + "_active";

	}
	/// <summary>
	/// Animates a single point: the base is score minus the remaining steps. Example: score 5 with
	/// 2 steps left → base 3, ones digit tweens from 3 to 4 and tens stays 0. The tens pair only
	/// moves on a carry: base 9 → ones goes to 0, tens goes 0→1, and four tweens run.
	/// </summary>
	void UpdateScoreAnimation(UISprite[] old, UISprite[] cur, int score)
	{
		int oldtemp2 = (score - m_currentAnicount)/10;
		int oldtemp1 = (score - m_currentAnicount)%10;
		old[0].spriteName = "score_num_" + oldtemp1 + "_active";
		old[1].spriteName = "score_num_" + oldtemp2 + "_active";
		
		// A ones digit of 9 plus one wraps to 0 here, and the carry into the tens digit is handled
		// below.
		if((oldtemp1+1)==10)
			cur[0].spriteName = "score_num_" + 0 + "_active";
		else cur[0].spriteName = "score_num_" + (oldtemp1+1) + "_active";
		
		PlayTween(old[0].GetComponent<TweenPosition>());
		PlayTween(cur[0].GetComponent<TweenPosition>());
		m_Tweencount = 2;
		if((oldtemp1+1)==10)
		{
			cur[1].spriteName = "score_num_" + (oldtemp2+1) + "_active";
			PlayTween(old[1].GetComponent<TweenPosition>());
			PlayTween(cur[1].GetComponent<TweenPosition>());
			m_Tweencount += 2;
	     }
		else
		{
			// Without a carry, the tens tweens are reset so they stay in place while only the ones
			// digit moves.
			old[1].GetComponent<TweenPosition>().Reset();
			cur[1].GetComponent<TweenPosition>().Reset();
		}
	}

	/// <summary>
	/// Plays the tween once from its start. The finish callback is set after ResetPlay, and each
	/// finished tween reports to OnAniFinish.
	/// </summary>
	void PlayTween(TweenPosition tween)
	{
		tween.style = UITweener.Style.Once;
		tween.ResetPlay();
		tween.onFinish = OnAniFinish;
	}
	/// <summary>
	/// Runs once per finished tween. Only when every tween of the step is done does it consume a
	/// step and, if steps remain, start the next one on the side recorded in m_bHomeUpdateScore.
	/// Example: 2 steps → after the first step finishes, count 1 triggers one more step with base
	/// score−1, and after that one finishes, count 0 stops.
	/// </summary>
	void OnAniFinish(UITweener go)
	{
		--m_Tweencount;
		if(m_Tweencount==0)
		{
			--m_currentAnicount;
			if(0<m_currentAnicount)
			{
				if(m_bHomeUpdateScore==true)
				{
					UpdateScoreAnimation(m_HomeScore, m_HomeScoreNew, m_nHomeScore);				
				}
				else
				{
					UpdateScoreAnimation(m_AwayScore, m_AwayScoreNew, m_nAwayScore);				
				}
			}
		}
	}


    void SetResult()
    {
		// Runs the final score animation before picking the result effect.
		SetScore();
		
		// Exactly one of these becomes 1, and only from the local player's side. A home win counts
		// as a win only when the player is the home side.
		int nWinCount = 0;
		int nLoseCount = 0;
		
        HDLSceneManager nGameMng = (HDLSceneManager)GlobalData.GetGameManager();

        // Result WIn/Lose

        if (nGameMng.m_HomeTeamPoint > nGameMng.m_AwayTeamPoint)
        {
            if (true == GlobalData.IsMyHomeGround())
            {
				nWinCount = 1;
            }
            else
            {
				nLoseCount = 1;
            }
        }
        else if (nGameMng.m_HomeTeamPoint < nGameMng.m_AwayTeamPoint)
        {
            if (true == GlobalData.IsMyHomeGround())
            {
				nLoseCount = 1;
            }
            else
            {
				nWinCount = 1;
            }
        }
        else
        {
            // On a tie both counts stay zero, so the else branch below shows the lose effect and
            // plays the lose music.
            Debug.LogError("ERROR : HDLGameResultUI::SetResult() Draw");
        }
		
		if(nWinCount>0)
		{
            m_ResultWin.SetActive(true);
            m_ResultLose.SetActive(false);
            GlobalData.GetIngameSoundMgr().PlayBGM(GAME_BGM.eGBGM_RESULT_WIN);
		}
		else
		{
            m_ResultWin.SetActive(false);
            m_ResultLose.SetActive(true);
            GlobalData.GetIngameSoundMgr().PlayBGM(GAME_BGM.eGBGM_RESULT_LOSE);
		}

        // 포스트 시즌이면 승리 BGM 교체
        if (GlobalData.g_eGameMode == GAME_MODE.LEAGUE)
        {
            LeagueData pLeagueData = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData;
            if (pLeagueData.m_PostSeason)
            {
                byte uMyPosition = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
                int nHomeRecord = 0, nAwayRecord = 0;
                PostSeasonInfo pPostSeasonInfo = GlobalData.GetLevelManager().m_GameDataStorage.m_PostSeasonInfo;
                // The first out value receives this game's win and the second this game's loss,
                // matching the additions below.
                pPostSeasonInfo.GetMySeriesRecord(pPostSeasonInfo.m_seriesType, uMyPosition, out nHomeRecord, out nAwayRecord);

                nHomeRecord = nHomeRecord + nWinCount;
                nAwayRecord = nAwayRecord + nLoseCount;

                var pMyTeamSeries = pPostSeasonInfo.GetSeries(pPostSeasonInfo.m_myPosition);
                // With no series found for the player's position, the regular result music keeps
                // playing.
                if(pMyTeamSeries != null)
                {
                    int nSeriesCount = pMyTeamSeries.Length;
                    if (nHomeRecord > nSeriesCount / 2 || nAwayRecord > nSeriesCount / 2)
                    {
                        GlobalData.GetIngameSoundMgr().PlayBGM(GAME_BGM.eGBGM_POSTSEASON_WIN);
                    }
                }
            }
        }

    }

    void SetInningContinue()
    {
        HDLSceneManager nGameMng = (HDLSceneManager)GlobalData.GetGameManager();

        // Only end innings 3 and 6 have a message. Any other value leaves the label with its
        // previous text.
        if (nGameMng.m_nEndInning == 3)
        {
            m_InningContinue_End.text = "3회말 종료";
        }
        else if (nGameMng.m_nEndInning == 6)
        {
            m_InningContinue_End.text = "6회말 종료";
        }      
    }
    

    
    public void OnGameInningContinue_Cancel(GameObject go)
    {
        HDLSceneManager nGameMng = (HDLSceneManager)GlobalData.GetGameManager();
        nGameMng.GameResult();
    }

    public void OnGameInningContinue_OK(GameObject go)
    {
        HDLSceneManager nGameMng = (HDLSceneManager)GlobalData.GetGameManager();
        nGameMng.GoNextInning();
    }

    /// <summary>
    /// Also called by Update after the auto-end delay. When the TBCManager is playing, it handles
    /// the game end, and otherwise the scene manager does.
    /// </summary>
    public void OnGameEnd()
    {
		//결과 스킵!!
        HDLSceneManager nGameMng = (HDLSceneManager)GlobalData.GetGameManager();

        if (!nGameMng.m_TBCManager.m_Play)
        {
            nGameMng.GoGameEnd();
        }
        else
        {
        	nGameMng.m_TBCManager.GoGameEnd();
        }
    }
}



// GameInningChange 
public class HDLInningChangeUI
{
	/// <summary>
	/// Root of the inning-change panel, shown only in the INNINGCHANGE state.
	/// </summary>
	GameObject			m_InningChangeGroup;
	
	/// <summary>
	/// Markers showing which of the two teams the local player controls.
	/// </summary>
	GameObject			HomeTeamIsPlayer;
	GameObject			AwayTeamIsPlayer;
	UILabel				m_Inning;

    // Next Batter Display
    PlayerCardDisPlay_s[]   NextPlayerCard = new PlayerCardDisPlay_s[3];
    UILabel[]               BatterAVG = new UILabel[3];
    UILabel[]               BatterLineUp = new UILabel[3];
    
    /// <summary>
    /// Per team: index 0 name, 1 runs, 2 hits, 3 balls, filled in that order by SetInningChange.
    /// </summary>
    UILabel[]               HomeTeamInfo = new UILabel[4];
    UILabel[]               AwayTeamInfo = new UILabel[4];


    // Base
    public void Initialize()
    {
		m_InningChangeGroup = GameObject.Find("InningChange");
		for(int i=0;i<NextPlayerCard.Length;++i)
		{
			// Each card must exist in the scene. It is initialized and activated here, while the
			// panel root is hidden at the end.
			NextPlayerCard[i] = GameObject.Find("NextPlayerCard" + (i+1)).GetComponent<PlayerCardDisPlay_s>();
			NextPlayerCard[i].Initialize();
			NextPlayerCard[i].gameObject.SetActive(true);
		}
	    
	    for(int i=0;i<3;++i)
	    {
		    BatterAVG[i] = GameObject.Find("InningChange_AVG"+(i+1)).GetComponent<UILabel>();
		    BatterLineUp[i] = GameObject.Find("InningChange_LineUP"+(i+1)).GetComponent<UILabel>();
	    }
	    
		HomeTeamInfo[0] = GameObject.Find("InningChange_Team1_Text").GetComponent<UILabel>();
		HomeTeamInfo[1] = GameObject.Find("InningChange_Team1_R_Text").GetComponent<UILabel>();
		HomeTeamInfo[2] = GameObject.Find("InningChange_Team1_H_Text").GetComponent<UILabel>();
		HomeTeamInfo[3] = GameObject.Find("InningChange_Team1_B_Text").GetComponent<UILabel>();
		
		AwayTeamInfo[0] = GameObject.Find("InningChange_Team2_Text").GetComponent<UILabel>();
		AwayTeamInfo[1] = GameObject.Find("InningChange_Team2_R_Text").GetComponent<UILabel>();
		AwayTeamInfo[2] = GameObject.Find("InningChange_Team2_H_Text").GetComponent<UILabel>();
		AwayTeamInfo[3] = GameObject.Find("InningChange_Team2_B_Text").GetComponent<UILabel>();
        m_Inning = GameObject.Find("InningChange_Inning_Text").GetComponent<UILabel>();
		HomeTeamIsPlayer = GameObject.Find("HomeTeam_IsPlayer");
		AwayTeamIsPlayer = GameObject.Find("AwayTeam_IsPlayer");

		m_InningChangeGroup.SetActive(false);
    }





    //------------------------------------------------- 
    public void OnExit()
    {
        m_InningChangeGroup.SetActive(false);
    }

    public void OnEnter(HDLSCENE_UI_STATE eType)
    {
        switch (eType)
        {
            case HDLSCENE_UI_STATE.INNINGCHANGE:
                m_InningChangeGroup.SetActive(true);
                SetInningChange();
				break;

        }
    }

    public void OnExit(HDLSCENE_UI_STATE eType)
    {
        switch (eType)
        {
            case HDLSCENE_UI_STATE.INNINGCHANGE:
                m_InningChangeGroup.SetActive(false);

                break;

        }
    }




    /// <summary>
    /// Reads the batting team from the inning half, with away batting in the top, and fills the
    /// panel with that team's next three batters and both teams' totals.
    /// </summary>
    void SetInningChange()
    {
        HDLSceneManager nGameMng = (HDLSceneManager)GlobalData.GetGameManager();
		TeamManager tAB = nGameMng.GetAIPlayerManager().m_TeamManager[(int)TEAM_TYPE.eTM_AWAY]; 
		TeamManager tHB = nGameMng.GetAIPlayerManager().m_TeamManager[(int)TEAM_TYPE.eTM_HOME]; 
        
        BATTER_LINEUP dBatterLineUp = BATTER_LINEUP.eBL_NUM_1;
		AIPlayer batter1 = null, batter2 = null, batter3 = null;
        if (nGameMng.m_InningType == INNING_TYPE.eIT_TOP)
        {
			// The next three lineup slots are requested as the next batter plus one and plus two.
			// The batting team's GetBatter decides how slots past the ninth map back.
			dBatterLineUp = tAB.GetBatterNextLineUP();
			batter1 = tAB.GetBatter(dBatterLineUp); 
			batter2 = tAB.GetBatter(dBatterLineUp+1);
			batter3 = tAB.GetBatter(dBatterLineUp+2);
        }
        else
        {
			dBatterLineUp = tHB.GetBatterNextLineUP();
			batter1 = tHB.GetBatter(dBatterLineUp); 
			batter2 = tHB.GetBatter(dBatterLineUp+1);
			batter3 = tHB.GetBatter(dBatterLineUp+2);
        }
		
		NextPlayerCard[0].DisplayPlayerCard(batter1.m_AIPlayerData.GetPlayerCardInfo(), true);
		NextPlayerCard[1].DisplayPlayerCard(batter2.m_AIPlayerData.GetPlayerCardInfo(), true);
		NextPlayerCard[2].DisplayPlayerCard(batter3.m_AIPlayerData.GetPlayerCardInfo(), true);


        // Average is hits over at-bats, with career and today's records summed. Example: 30+1 hits
        // over 100+3 at-bats → 31/103 ≈ 0.301. With 0 hits over 0 at-bats, the division gives NaN,
        // which is shown as 0.
        float average = ((float)batter1.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecord().GetHits() + batter1.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecord().GetHits()) / ((float)batter1.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecord().GetAB() + batter1.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecord().GetAB());
        if (float.IsNaN(average) == true)
            average = 0.0f;
        BatterAVG[0].text = Utility.ConvertRecordValue(average);

        average = ((float)batter2.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecord().GetHits() + batter2.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecord().GetHits()) / ((float)batter2.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecord().GetAB() + batter2.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecord().GetAB());
        if (float.IsNaN(average) == true)
            average = 0.0f;
        BatterAVG[1].text = Utility.ConvertRecordValue(average);

        average = ((float)batter3.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecord().GetHits() + batter3.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecord().GetHits()) / ((float)batter3.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecord().GetAB() + batter3.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecord().GetAB());
        if (float.IsNaN(average) == true)
            average = 0.0f;
        BatterAVG[2].text = Utility.ConvertRecordValue(average);

		// The shown batting order is the slot value mod 9, plus 1. Example: slot value 8 → 9, and
		// the next two show 1 and 2.
		BatterLineUp[0].text = ((((int)dBatterLineUp)%9) + 1).ToString();
		BatterLineUp[1].text = ((((int)dBatterLineUp+1)%9) + 1).ToString();
		BatterLineUp[2].text = ((((int)dBatterLineUp+2)%9) + 1).ToString();


		// Runs come from the scene manager, while hits and balls come from each team's own
		// counters.
		HomeTeamInfo[0].text = tHB.GetTeamName();
		HomeTeamInfo[1].text = nGameMng.m_HomeTeamPoint.ToString();
		HomeTeamInfo[2].text = tHB.GetHit().ToString();
		HomeTeamInfo[3].text = tHB.GetBall().ToString();
        
		AwayTeamInfo[0].text = tAB.GetTeamName();
		AwayTeamInfo[1].text = nGameMng.m_AwayTeamPoint.ToString();
		AwayTeamInfo[2].text = tAB.GetHit().ToString();
		AwayTeamInfo[3].text = tAB.GetBall().ToString();
		
		m_Inning.text = IconConverter.GetInning(nGameMng.GetInning());


		// The marker is placed over whichever side is the local player's home or away team.
		HomeTeamIsPlayer.SetActive(GlobalData.IsMyHomeGround());
		AwayTeamIsPlayer.SetActive(!GlobalData.IsMyHomeGround());
		// Highlights the batting team's name in red and dims the fielding team's name to dark
		// gray.
		if (nGameMng.m_InningType == INNING_TYPE.eIT_TOP)
		{
			AwayTeamInfo[0].color = new Color(0.78f, 0.0f, 0.0f);
			HomeTeamInfo[0].color = new Color(0.15f, 0.15f, 0.15f);
		}
		else
		{
			HomeTeamInfo[0].color = new Color(0.78f, 0.0f, 0.0f);
			AwayTeamInfo[0].color = new Color(0.15f, 0.15f, 0.15f);
		}
    }
}
