/*
 * Drives the current-pitcher and current-batter panels of the text broadcast. Initialize creates
 * two player cards and caches labels and sprites by scene object name, so it must run before any
 * other method. BatterAppear replays the batter panel tweens and fills the panel from the batting
 * team's current batter. The m_BatterAnicount countdown chains the animations: when a finish
 * callback takes it from 2 to 1, the today-record tween starts, and when that tween ends the scene
 * UI is asked to hide the batter. InningStart and SetBatterHide stop the today-record tween and
 * hide the batter panel.
 */
using UnityEngine;

public class TextBroadCast_CurPlayerUI 
{
    /// <summary>
    /// Set once in Initialize; supplies the tween manager, simulation manager and scene UI that
    /// every other method reaches through it.
    /// </summary>
    TextBroadCastSceneManager m_Manager;

    #region PitcherStats

    PlayerCardDisPlay_s m_PitcherCard;
    UILabel m_PitcherControl;
    UILabel m_PitcherSpeed;
    UILabel m_PitcherSprit;
    GameObject m_CurPitcher;
    UILabel m_PitcherCondition;
    UISprite m_PitcherConditionState;
    #endregion

	#region BatterStats

	PlayerCardDisPlay_s m_BatterCard;
	GameObject m_CurBatter;
    
    UILabel m_BatterContact;
    UILabel m_BatterPower;
    UILabel m_BatterRunning;
    UILabel m_BatterCondition;
    UISprite m_BatterConditionState;
    UILabel m_BatterOrder;
    UILabel m_BatterAVG;
    UILabel m_TodayRecord;
    GameObject m_TodayRecordTween;

    /// <summary>
    /// Countdown that Initialize, BatterAppear and SetBatterHide reset to 2. OnBatterAniFinish acts
    /// only when it reaches 1, so further callbacks (0 or below) do nothing until the next reset.
    /// </summary>
    public int m_BatterAnicount;

    #endregion

    public void Initialize(TextBroadCastSceneManager manager)
    {
        m_Manager = manager;

        m_PitcherCard = ICreate.Create<PlayerCardDisPlay_s>("CurrentPitcherCard", "UI/MLB/TeamManagement/PlayerCard_s");
        m_PitcherCard.Initialize();
        m_PitcherCard.gameObject.SetActive(true);
        // GameObject.Find returns null for inactive or missing objects, and GetComponent on null
        // throws here, so every named object must exist and be active when Initialize runs.
        m_PitcherControl = GameObject.Find("PitcherControl").GetComponent<UILabel>();
        m_PitcherSpeed = GameObject.Find("PitcherSpeed").GetComponent<UILabel>();
        m_PitcherSprit = GameObject.Find("PitcherSprit").GetComponent<UILabel>();
        m_PitcherCondition = GameObject.Find("Pitcher_Condition").GetComponent<UILabel>();
        m_PitcherConditionState = GameObject.Find("Pitcher_ConditionState").GetComponent<UISprite>();
        m_CurPitcher = GameObject.Find("CurrentPitcher");

		m_BatterCard = ICreate.Create<PlayerCardDisPlay_s>("CurrentBatterCard", "UI/MLB/TeamManagement/PlayerCard_s");
		m_BatterCard.Initialize();
		m_BatterCard.gameObject.SetActive(true);
		m_CurBatter = GameObject.Find("CurrentBatter");
        m_BatterContact = GameObject.Find("BatterContact").GetComponent<UILabel>();
        m_BatterPower = GameObject.Find("BatterPower").GetComponent<UILabel>();
        m_BatterRunning = GameObject.Find("BatterRunning").GetComponent<UILabel>();
        // Found under m_CurBatter rather than scene-wide, so it depends on the CurrentBatter
        // lookup just above succeeding first.
        m_BatterOrder = m_CurBatter.transform.Find("BatterOrder").GetComponent<UILabel>();

        m_BatterAVG = GameObject.Find("BatterAVG").GetComponent<UILabel>();
        m_BatterCondition = GameObject.Find("Batter_Condition").GetComponent<UILabel>();
        m_BatterConditionState = GameObject.Find("Batter_ConditionState").GetComponent<UISprite>();

        m_TodayRecord = GameObject.Find("CurrentBatter_TodayRecord_Data").GetComponent<UILabel>();
        m_TodayRecordTween = GameObject.Find("CurrentBatter_TodayRecord");

        m_BatterAnicount = 2;
    }

    /// <summary>
    /// Starts a broadcast with only the pitcher panel visible; the batter panel and today record
    /// stay hidden until BatterAppear.
    /// </summary>
    public void OnEnter()
    {
        m_CurBatter.SetActive(false);
        m_CurPitcher.SetActive(true);

        m_TodayRecordTween.SetActive(false);
    }

	/// <summary>
	/// Between innings, the today-record tween is stopped before the batter panel is hidden.
	/// </summary>
	public void InningStart()
	{
		m_Manager.m_TweenManager.ForceStop(m_TodayRecordTween);

		m_CurBatter.SetActive(false);
	}

	public void BatterAppear()
	{
		// Resetting before the replay means the countdown's first step to 1 starts the
		// today-record tween for this appearance.
		m_BatterAnicount = 2;
		m_Manager.m_TweenManager.ResetPlayAll(m_CurBatter, TextBroadCastSceneManager.INTERVARSPEED, -1, OnBatterAniFinish);
		
		// In the top of the inning the away team bats, otherwise the home team. Its lineup slot
		// and current batter feed SetBatterInfo.
		if(m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
		{
			SetBatterInfo(m_Manager.m_SimulationManager.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_CurrBatterLineUp, m_Manager.m_SimulationManager.m_Team[(int)TEAM_TYPE.eTM_AWAY].GetCurrBatter());
		}
		else
		{
			SetBatterInfo(m_Manager.m_SimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].m_CurrBatterLineUp, m_Manager.m_SimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].GetCurrBatter());
		}
	}

    /// <summary>
    /// Passed as the batter-tween callback; only the step from 2 to 1 chains the today-record
    /// tween.
    /// </summary>
    public void OnBatterAniFinish()
    {
        m_BatterAnicount--;
        if(m_BatterAnicount == 1)
        {
            m_Manager.m_TweenManager.ResetPlayAll(m_TodayRecordTween, TextBroadCastSceneManager.INTERVARSPEED, -1, OnTodayFinish);
        }
    }
    /// <summary>
    /// Callback of the today-record tween: hands hiding to the scene UI and deactivates the record
    /// object.
    /// </summary>
    public void OnTodayFinish()
    {
        m_Manager.m_SceneUI.BatterHide();
        m_TodayRecordTween.SetActive(false);
    }

	public void SetBatterHide()
	{
		m_BatterAnicount = 2;
		m_Manager.m_TweenManager.ForceStop(m_TodayRecordTween);

		m_CurBatter.SetActive(false);
	}

	/// <summary>
	/// Replays the batter tweens with no callback, so the count is untouched and the today record
	/// is not restarted.
	/// </summary>
	public void ChangeBatter()
	{
		m_Manager.m_TweenManager.ResetPlayAll(m_CurBatter, TextBroadCastSceneManager.INTERVARSPEED, 6);
	}

	/// <summary>
	/// Deactivates the pitcher panel, then replays its tweens the same way ChangeBatter does for
	/// the batter.
	/// </summary>
	public void ChangePitcher()
	{
		m_CurPitcher.SetActive(false);
		m_Manager.m_TweenManager.ResetPlayAll(m_CurPitcher, TextBroadCastSceneManager.INTERVARSPEED, 6);
	}

    /// <summary>
    /// Stats are truncated by the int cast, not rounded: 87.9 shows "87". The condition sprite is
    /// "condition_" plus condition + 1, so condition 0 uses "condition_1".
    /// </summary>
    public void SetPitcherInfo(AISimulationPlayer pitcher)
    {
        m_PitcherCard.DisplayPlayerCard(pitcher.GetPlayerCardInfo(),true);

        m_PitcherControl.text = ((int)pitcher.PitcherControl()).ToString();
        m_PitcherSpeed.text = ((int)pitcher.PitcherSpeed()).ToString();
        m_PitcherSprit.text = ((int)pitcher.CommonSpirits()).ToString();
        m_PitcherCondition.text = PlayerCardDisPlay_s.GetConditionPer(pitcher.GetPlayerCardInfo().GetGameCondition());
        m_PitcherConditionState.spriteName = "condition_" + (pitcher.GetPlayerCardInfo().GetGameCondition() + 1).ToString();
    }

	/// <summary>
	/// lineUp is zero-based. The card, stats, condition, order, average and today's line are all
	/// written from one AISimulationPlayer.
	/// </summary>
	public void SetBatterInfo(int lineUp, AISimulationPlayer Batter)
	{
		m_BatterCard.DisplayPlayerCard(Batter.GetPlayerCardInfo(),true);

        int Contact = 0;
        // Contact depends on the hand of the HDLSceneManager hit scene's m_PlayerPitcher. The cast
        // throws if the game manager is another type.
        HDLSceneManager hdlManager = (HDLSceneManager)GlobalData.GetGameManager();
        if(hdlManager.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTLH ||
           hdlManager.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTRH ||
           hdlManager.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTBH
           )
        {
            Contact = (int)Batter.BatterContactL();
        }
        else
        {
		    Contact = (int)Batter.BatterContactR();
        }

        // The batter's own hand picks the slide path. For LTLH or RTLH the panel moves from
        // (36,-270) to (36,-142) and the record goes to (-42,0). Otherwise x is -223 and the
        // record goes to 226.
        if(Batter.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTLH ||
           Batter.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_RTLH )
        {
            m_CurBatter.GetComponent<TweenPosition>().from = new Vector3(36f, -270f, 0);
		    m_CurBatter.GetComponent<TweenPosition>().to = new Vector3(36f, -142f, 0);
		    m_TodayRecordTween.GetComponent<TweenPosition>().to = new Vector3(-42f, 0, 0);
        }
        else
        {
            m_CurBatter.GetComponent<TweenPosition>().from = new Vector3(-223f, -270f, 0);
            m_CurBatter.GetComponent<TweenPosition>().to = new Vector3(-223f, -142f, 0);
            m_TodayRecordTween.GetComponent<TweenPosition>().to = new Vector3(226f, 0, 0);
        }
		int Power = (int)Batter.BatterPower();
		int Running = (int)Batter.CommonSpeed(AIPLAYER_ROLE.eAPR_HITTER);

        m_BatterCondition.text = PlayerCardDisPlay_s.GetConditionPer(Batter.GetPlayerCardInfo().GetGameCondition());
        m_BatterConditionState.spriteName = "condition_" + (Batter.GetPlayerCardInfo().GetGameCondition() + 1).ToString();


		m_BatterContact.text = Contact.ToString();
		m_BatterPower.text = Power.ToString();
		m_BatterRunning.text = Running.ToString();

		m_BatterOrder.text = (lineUp + 1).ToString();

        // Career and today's figures are summed before dividing: 30+2 hits over 100+4 at-bats
        // gives 32/104 ≈ 0.308. With zero hits and zero at-bats the float division yields NaN,
        // which is shown as 0.
        float AVG = (float)(Batter.GetPlayerCardInfo().GetTotalRecord().GetHits() + Batter.GetPlayerCardInfo().GetTodayRecord().GetHits()) / (float)(Batter.GetPlayerCardInfo().GetTotalRecord().GetAB() + Batter.GetPlayerCardInfo().GetTodayRecord().GetAB());
        if(float.IsNaN(AVG))
        {
            AVG = 0f;
        }
        m_BatterAVG.text = Utility.ConvertRecordValue(AVG);

        int TodayHits = Batter.GetPlayerCardInfo().GetTodayRecord().GetHits();
        // The at-bat count here comes from the BATS record value, and this count picks the format
        // string below.
        int TodayAB = Batter.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.BATS);

        // With at least one at-bat, string 1019126 takes hits, at-bats, the last-hit icon, at-bats
        // again and a bat icon. Otherwise 1019031 takes only hits and at-bats.
        if(TodayAB > 0)
        {
            string LastHitResultString = IconConverter.GetLastHitResult(Batter.GetPlayerCardInfo().m_LastHitterRecord);
            string BatString = IconConverter.GetBat(TodayAB);
            
            m_TodayRecord.text = string.Format(BCommonStringTBL.GetStringG(1019126), TodayHits.ToString(), TodayAB.ToString(), LastHitResultString, TodayAB.ToString(), BatString);
        }
        else
        {
            m_TodayRecord.text = string.Format(BCommonStringTBL.GetStringG(1019031), TodayHits.ToString(), TodayAB.ToString());
        }

	}
}
