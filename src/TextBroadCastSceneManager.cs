/*
 * Runs the text-broadcast screen of a simulated game. Initialize binds the UI once, picks the
 * simulation manager for the current mode (league, network battle or default) and resets state,
 * and OnEnter starts play. Each frame Update advances the tween manager and, while m_On is set,
 * takes one step each time m_Time passes m_Interval. A step either raises a chance-play popup,
 * hands control to play mode through the scene manager, brings a batter to the box or simulates an
 * at-bat. Once BatterSimulation reports the end, GoGameEnd runs about six seconds later, writes
 * the final scores and pushes the result scene for the mode.
 */
using System;
using UnityEngine;

public class TextBroadCastSceneManager
{
    /// <summary>
    /// OnEnter copies this into m_Interval. At 0, any positive frame time exceeds it, so a step can
    /// run every frame while m_On is set.
    /// </summary>
    public static float INTERVARTIME = 0;
    public static float INTERVARTIMEFAST = 0;

    public static float INTERVARSPEED_DEFAULT = 1f;
    public static float INTERVARSPEED_FAST = 4f;

    /// <summary>
    /// Static, so it is shared by every instance; Initialize puts it back to the default of 1.
    /// </summary>
    public static float INTERVARSPEED = INTERVARSPEED_DEFAULT;

    public PlayTweenManager m_TweenManager = new PlayTweenManager();
    private bool m_bInitialize = false;
    public HDLSceneManager m_SceneManager;
    public TextBroadCastSceneUI m_SceneUI;

    public bool m_Play = false;
    public bool m_On = false;             //true = play , false = stop 
    public bool m_AlreadyPause = false;   //이미 풀킨 경우
    public UInt32 m_HomeTeam;         //홈팀 GC_TEAM 
    public UInt32 m_AwayTeam;         //원정팀 GC_TEAM

    public AISimulationManager m_SimulationManager;
    public float m_Time;
    public bool m_gameEnd;              //Pitch Count가 0이 됬을때 
    public float m_GameEndAutoTime; //ResultScene GC_TEXTBROADCAST 몇초후에 없어지는지 체크

    public string[] m_Text;
    public TEXT_COLOR_TYPE[] m_TextType; //text 찍어주는 
    public bool m_InBatterBox;    //TBC창 진입시 타자가 타석으로 들어가는 정보 받아오기
    public float m_Interval;            //GC_TEXTBROADCAST 몇초의 기다림은 주어야 할때가 있음 이것은 그것을 찍어주는 변수임. 
    public bool m_ChancePlayInterventionCancel;
    public bool m_bNetworkdAlarm;

    public void OnEnter()
    {
        m_Interval = INTERVARTIME;
        m_SceneUI.OnEnter();
        m_TweenManager.OnEnter();
        m_Play = true;

    }

    public void OnExit()
    {
        m_SceneUI.OnExit();
        m_Play = false;
    }

    void Start()
    {  

    }
    public void Initialize(UInt32 homeTeam, UInt32 awayTeam, HDLSceneManager SceneManager)
    {
        // Later calls return here, so the teams and simulation manager from the first call stay
        // bound and OnEnter/OnExit can repeat without rebinding.
        if (m_bInitialize == true)
            return;

        if (m_SceneUI == null)
        {
            // Needs an object named TextBroadCastGroup in the scene, because GameObject.Find
            // returns null when none is found.
            m_SceneUI = GameObject.Find("TextBroadCastGroup").GetComponent<TextBroadCastSceneUI>();
            m_SceneUI.Init(this);
        }
         
        // League mode is checked before network battle mode, in the same order GoGameEnd uses when
        // it reads scores.
        if (GlobalData.g_bLeagueMode == true)
            m_SimulationManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
        else if (GlobalData.g_bNetworkBattleMode == true)
            m_SimulationManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager;
        else
            m_SimulationManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager;

        m_SceneManager = SceneManager;
        m_bInitialize = true;
        m_TweenManager.Init(this);

        m_SimulationManager.Initialize(this);

        m_Text = new string[10];
        m_TextType = new TEXT_COLOR_TYPE[10];
        m_HomeTeam = homeTeam;
        m_AwayTeam = awayTeam;
        m_InBatterBox = true;
        // Starting at float.MaxValue means the first running Update already exceeds m_Interval and
        // takes a step at once.
        m_Time = float.MaxValue;
        TextBroadCastSceneManager.INTERVARSPEED = INTERVARSPEED_DEFAULT;
    }

    public bool OnBackButton()
    {
        if (m_SceneUI != null)
            m_SceneUI.OnBackButton();

        // Always reports false, whether or not a UI is bound.
        return false;
    }
    
    public void SetOff() 
    {
        m_On = false;
    }

    public void SetOn()
    {
        // Does not set m_On itself; it only asks the UI to resume when no tween is playing.
        if (m_TweenManager.IsPlay() == false)
            m_SceneUI.GoPlay(false);
    }

    public void GoGameEnd()
    {
        int nHome = 0 ;
        int nAway = 0 ;
        if (GlobalData.g_bLeagueMode == true)
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.GameResult(out nHome, out nAway);
            // The home score goes to team index 1 and the away score to index 0, the same layout
            // the NL pitcher check in Update relies on.
            GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Score = nHome;
            GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Score = nAway;            
        }
        else if(GlobalData.g_bNetworkBattleMode == true)
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.GameResult(out nHome, out nAway);
            GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[1].m_Score = nHome;
            GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[0].m_Score = nAway;
        }
        else
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager.GameResult(out nHome, out nAway);
            GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager.m_Team[1].m_Score = nHome;
            GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager.m_Team[0].m_Score = nAway;
        }

        // Clears cached players and unused assets before the result scene loads.
        GlobalData.GetPlayerCacheManager().ClearAll();
        Resources.UnloadUnusedAssets();
        GC.Collect();
        if (GlobalData.g_bLeagueMode == true)
        {
            if(GlobalData.g_bCheckPlayInningCount == true)
            {
                // The inning-count event is sent only in league mode and only when the inning
                // check flag is set.
                FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_GAME_PLAY, E_FLURRY_KEY.eFK_PLAY_INNING_COUNT, m_SimulationManager.m_Inning.ToString());
            }
            GlobalData.GetLevelManager().PushScene(GameScene.LeagueMatchResultScene, false); // new ResultScene  
        }
        else if(GlobalData.g_bNetworkBattleMode == true)
        {
            GlobalData.GetLevelManager().PushScene(GameScene.BattleMode_ResultScene, true); // new ResultScene  
        }
        else
            GlobalData.GetLevelManager().PushScene(GameScene.MatchDay_ResultScene, true); // new ResultScene  

    }

    public void Update()
    {
        if (m_Play == false)
            return;

        m_TweenManager.Update();

        if(m_On == false)
        {
            // While m_On is off, only the scoreboard alpha is refreshed and neither timer
            // advances.
            m_SceneUI.ScoreBoardAlpha(m_gameEnd);

            return;
        }
        m_Time += Time.smoothDeltaTime;

        if (m_gameEnd)
        {
            // Counts up only after m_gameEnd is set; no step runs in that state, so the simulation
            // stays frozen until the result scene opens.
            m_GameEndAutoTime += Time.smoothDeltaTime;
            
            // Once the game has ended, the result screen opens about six seconds later. m_Play is
            // cleared too so GoGameEnd runs only once: while the result scene loads, the tween
            // manager would turn m_On back on.
            if (m_GameEndAutoTime > 6f)
            {
                m_On = false;
                m_Play = false;
                GoGameEnd();          
            }
        }
        else if (m_Time > m_Interval)
        {
            if (GlobalData.g_bNetworkBattleMode == true && GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_NetworkInningAlarm == true)
            {
                // A one-shot flag: it is cleared here, so the popup appears once each time the
                // flag is set.
                if(m_bNetworkdAlarm == true)
                {
                    m_bNetworkdAlarm = false;

                    if (GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_vibe == true)
                        UnityToApp.Viration(1000);

                    m_SceneUI.ShowChancePlayPopUp(true);

                    // Returning skips the m_Time reset, so the clock is still past the interval
                    // and the next frame checks again straight away.
                    return;
                }
            }
            //득점 찬스 또는 AI가 공격 시각화 모드 일때 
            bool IsScoringPosition = m_SimulationManager.IsScoringPosition();
            // m_ChancePlayInterventionCancel suppresses this branch until the next at-bat step
            // clears it.
            if (IsScoringPosition == true && m_ChancePlayInterventionCancel == false)
            {
                //찬스 플레이 세팅시 
                if (GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_ChancePlayPush == true)
                {
                    if(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_vibe == true )
                        UnityToApp.Viration(1000);

                    m_SceneUI.ShowChancePlayPopUp(true);
                    // Same early return as the network alarm, leaving m_Time above the interval.
                    return; //Chance Play 춟입 팝업 
                }
                else
                {
                    // With chance-play push turned off, control goes straight to play mode without
                    // a popup.
                    if (m_SceneManager != null)
                        m_SceneManager.TBCToPlay();
                }
            }
            else if (m_SimulationManager.IsAttackModeAttack() == true)
            {
                if (m_SceneManager != null)
                    m_SceneManager.TBCToPlay();
            }
            else
            {
                //NL 일때는 타자 순서 상관없이 전부 쓰기 떄문에 9번 타순 투수 체크 , 투수가 전부 들어갔을때 와 다른팀  한쪽만 들어갔을때 비교하기 떄문에 무조건 지정된 팀의 9번 타순이 투수임.  
                if( m_SimulationManager.m_Team[1].m_eLeague == TEAM_LEAGUE.NL)
                {
                    if(GlobalData.IsMyHomeGround() == true)
                    {
                        // Index 8 is the ninth slot of the lineup.
                        bool b = m_SimulationManager.m_Team[1].m_BatterLineup[8].GetPlayerCardBaseInfo().IsPitcher();

                        if (m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP && b == false)
                            m_SimulationManager.ForceChangePitcher(1);
                    }
                    else
                    {
                        bool b = m_SimulationManager.m_Team[0].m_BatterLineup[8].GetPlayerCardBaseInfo().IsPitcher();

                        if (m_SimulationManager.m_InningType == INNING_TYPE.eIT_BOTTOM && b == false)
                            m_SimulationManager.ForceChangePitcher(0);
                    }
                }

                // Steps alternate by phase: one step brings the batter in and records the current
                // inning for missions, and the following steps simulate at-bats until m_turn sends
                // play back to this phase.
                if (m_InBatterBox == true)
                {
                    m_SimulationManager.InBatterBox();

                    m_InBatterBox = false;                    
                    GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CURRENT_INNING, m_SimulationManager.m_Inning, true);
                }
                else
                {
                    // A false result ends the game. A true result with m_turn set makes the next
                    // step bring a batter to the box again.
                    bool ret = m_SimulationManager.BatterSimulation();

                    //!여기서 AI Count 체크해서 게임 끝낼지 이닝 체인지할지 결정해줌. 
                    if (ret == true)
                    {
                        if (m_SimulationManager.m_turn == true)
                            m_InBatterBox = true;
                    }
                    else
                    {
                        m_gameEnd = true;
                    }

                    if (GlobalData.g_bLeagueMode == true)
                    {
                        // In league mode the game data is written after every simulated at-bat,
                        // not only at the end.
                        GlobalData.GetLevelManager().m_GameDataStorage.WriteOnLeagueGameData();   
                    }

                    if (m_SceneManager != null)
                        m_SceneManager.SavePlayerData();

                    m_ChancePlayInterventionCancel = false;
                }
            }
            // Restarts the interval clock after any step that did not return early.
            m_Time =  0;
        }
    }
       
    public int m_beforeTime;
    public bool m_bMsgBox;
     
    public void SetPitcherInfo(AISimulationPlayer pitcher)
    {
        // Passes the pitcher straight to the UI, so m_SceneUI must already be bound by Initialize.
        m_SceneUI.SetPitcherInfo(pitcher);
    }
}
