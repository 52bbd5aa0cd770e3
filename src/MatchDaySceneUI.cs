/*
 * Lobby screen UI for match day. Awake finds the widgets by scene-wide name and, while the config
 * flag m_bMatchDayRecord is false, creates the intro. Start then hides the main group and help
 * button and sets the flag, so these stay hidden until OnIntroEnd. MatchDaySceneManager feeds this
 * UI with info, ranking rows, lineups and rewards. Buttons send requests back through the globally
 * registered manager. Popups are created on first use and reused.
 */
using UnityEngine;


public class MatchDaySceneUI : MonoBehaviour
{
	MatchIntro					Intro;

	UIImageButton				m_HelpBtn;


	GameObject					MainGroup;

	UILabel						GameEndTime;	// 경기종료까지 남은시간
	UIImageButton				PlayBallBtn;	// 플레이볼
	UILabel						MatchDayDesc;
	TweenAlpha					MatchDayDescTween;

	/// <summary>
	/// Index of the next description text in the four-step rotation run by OnDescTweenEnd.
	/// </summary>
	int							TweenIndex;

	MatchDayRewardPreViewPopUp	m_RankPreviewPopUp;
	MatchDayRewardPopUp			m_rewardPopUp;
	MatchDayRematchPopUp		_MatchDayRematchPopUp;

	MatchDayRankingList			RankingGroup;
	MatchDayLineUp				LineUp;

	MatchdayTodayRecord			TodayRecord;

	/// <summary>
	/// Remaining time in seconds, set by SetMatchDayInfo and counted down every frame in Update.
	/// </summary>
	public float nTime;

	public void Awake()
	{
		MainGroup = GameObject.Find("MainGroup");
		m_HelpBtn = GameObject.Find("HelpBtn").GetComponent<UIImageButton>();
		RankingGroup = GameObject.Find("RankingGroup").GetComponent<MatchDayRankingList>();
		LineUp = GameObject.Find("LineUpPopup").GetComponent<MatchDayLineUp>();
		GameEndTime = GameObject.Find("GameEndTime").GetComponent<UILabel>();
		PlayBallBtn = GameObject.Find("PlayBallBtn").GetComponent<UIImageButton>();
		TodayRecord = GameObject.Find("TodayMatchGroup").GetComponent<MatchdayTodayRecord>();
		MatchDayDesc = GameObject.Find("MatchDayDesc").GetComponent<UILabel>();
		MatchDayDescTween = MatchDayDesc.GetComponent<TweenAlpha>();
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_bMatchDayRecord == false)
		{
			Intro = ICreate.Create<MatchIntro>("Anchor", "UI/Matchday/MatchIntro");
			Intro.onNext = OnIntroEnd;
		}

		MatchDayDesc.text = BCommonStringTBL.GetStringG(1170006);
	}
	public void Start()
	{
		// Awake has already checked this flag before Start sets it to true. If that order changed,
		// the intro would not be created, while the main group would still be hidden.
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_bMatchDayRecord == false)
		{
			m_HelpBtn.gameObject.SetActive(false);
			MainGroup.SetActive(false);
			GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_bMatchDayRecord = true;
		}

		LineUp.gameObject.SetActive(false);
	}
	public void Update()
	{
		// Example: nTime 3725 gives 62 whole minutes, so hours becomes 1 and minutes 2; below one
		// hour, hours stays 0.
		nTime -= RealTime.deltaTime;
		int seconds = (int)nTime % 60;
		int minutes = (int)nTime / 60;
		int hours = 0;

		if (minutes >= 60)
		{
			hours = minutes / 60;
			minutes = minutes % 60;
		}

		GameEndTime.text = string.Format(BCommonStringTBL.GetStringG(1170011), hours.ToString(), minutes.ToString());
	}

	/// <summary>
	/// Rotates four texts: after index 3 shows the fourth, TweenIndex is set to -1 and then
	/// incremented to 0, so the next tween end shows the first text again. The tween is restarted
	/// each time.
	/// </summary>
	public void OnDescTweenEnd()
	{
		if (TweenIndex == 0)
		{
			MatchDayDesc.text = BCommonStringTBL.GetStringG(1170006);
		}
		else if (TweenIndex == 1)
		{
			MatchDayDesc.text = BCommonStringTBL.GetStringG(1060255);
		}
		else if (TweenIndex == 2)
		{
			MatchDayDesc.text = BCommonStringTBL.GetStringG(1170158);
		}
		else if (TweenIndex == 3)
		{
			MatchDayDesc.text = BCommonStringTBL.GetStringG(1170159);
			TweenIndex = -1;
		}

		TweenIndex++;

		MatchDayDescTween.ResetPlay();
	}

	public void SetMatchDayInfo(int Time)
	{
		nTime = Time;
		RankingGroup.UpdateMyteam();
		TodayRecord.SetData();

		// Uses the same RematchCount test as OnPlayBallBtn, so the label matches what the button
		// will do.
		if (Singlton<MatchDayManager>.I.RematchCount > 0)
		{
			PlayBallBtn.Text = BCommonStringTBL.GetStringG(1009055);
		}
		else
		{
			PlayBallBtn.Text = BCommonStringTBL.GetStringG(1008005);
		}
	}


	public void OnEnter()
	{

	}

	public bool OnBackBtn()
	{
		GlobalData.GetLevelManager().PopScene(false);
		return true;
	}

	public void OnHelpBtn()
	{
		GlobalData.GetTutorialManager().ActiveHelpMenuPopup();
	}

	public void OnIntroEnd()
	{
		MainGroup.SetActive(true);
		m_HelpBtn.gameObject.SetActive(true);
	}


	public void AddRankingList(int GameIndex, byte userTeamID, byte OtherTeamID, string TeamName, int TeamRate, int point, int ranking)
	{
		// OnLineUp is handed to each row as its callback.
		RankingGroup.AddList(GameIndex, userTeamID, OtherTeamID, TeamName, TeamRate, point, ranking, OnLineUp);
	}

	public void RepositionRankingList()
	{
		RankingGroup.Reposition();
	}

	public void OnPlayBallBtn()
	{
		// With rematches left, the rematch popup opens instead of a direct start; otherwise a
		// start request with zero costs is sent and m_HandPlay is set.
		if (Singlton<MatchDayManager>.I.RematchCount > 0)
		{
			if (_MatchDayRematchPopUp == null)
			{
				_MatchDayRematchPopUp = ICreate.Create<MatchDayRematchPopUp>("Anchor", "UI/Matchday/MatchDayRematchPopup");
			}
			_MatchDayRematchPopUp.OnEnter();
		}
		else
		{
			MatchDaySceneManager NETManager = (MatchDaySceneManager)GlobalData.GetGameManager();
			NETManager.NOTIFY_GAMESTART(0, 0, 0);

			Singlton<MatchDayManager>.I.m_HandPlay = true;
		}
	}

	public void OnRankingReward()
	{
		if (m_RankPreviewPopUp == null)
		{
			m_RankPreviewPopUp = ICreate.Create<MatchDayRewardPreViewPopUp>("Anchor", "UI/Matchday/MatchDayRewardInfoPopup");
		}

		m_RankPreviewPopUp.OnEnter();
	}

	public void OnLineUp(int Index)
	{
		// -1 shows the player's own lineup locally with zero rank and point. Any other value is a
		// game index sent to the server, and the reply comes back through ReceiveLieUp and
		// ShowOtherTeamLineUp.
		if (Index == -1)
		{
			LineUp.OnEnter(true, GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName, 0, 0, GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
		}
		else
		{
			MatchDaySceneManager NETManager = (MatchDaySceneManager)GlobalData.GetGameManager();
			NETManager.NOTIFY_LINEUP(Index);
		}
	}

	public void ShowOtherTeamLineUp()
	{
		// Name, rank, point and UID all come from the shared MatchDayManager state.
		LineUp.OnEnter(false, Singlton<MatchDayManager>.I.OtherTeamName, Singlton<MatchDayManager>.I.OtherRank, Singlton<MatchDayManager>.I.OtherPoint, Singlton<MatchDayManager>.I.OtherTeamUID);
	}

	public void ShowRewardPopup(int UID1, int count)
	{
		// Created on first use and reused for later rewards.
		if (m_rewardPopUp == null)
		{
			m_rewardPopUp = ICreate.Create<MatchDayRewardPopUp>("Anchor", "UI/Matchday/MatchDayRewardPopup");
		}

		m_rewardPopUp.OnEnter(UID1, count);
	}
}
