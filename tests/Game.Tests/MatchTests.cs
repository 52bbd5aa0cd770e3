using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MatchTests
{
	const int PREPARE = 4, STEAL_BASE = 5, THROWTIMING = 7, THROW = 10, USER_CONTROL_WAIT = 14, FOUL_BALL = 15, CALC_PITCHING = 18;

	// A new user closes each tutorial that opens (its close button).
	static void CloseTutorial()
	{
		GameObject close = PlayerHost.AllObjects.LastOrDefault(g => g != null && g.activeInHierarchy && (g.name == "CloseBtn" || g.name == "ImgBoard")
			&& Program.PathOf(g).Contains("TutorialPrefab"));
		if (close != null)
			GameHost.Click(Program.PathOf(close));
	}

	// From the main menu: a new season (62 games, easy, first goal), today's match in that play mode; the
	// release build's league screen has no simulation buttons. Its tutorial is closed, or left open over
	// the scene change to the match.
	static void ToLeagueMatch(string playButton, bool leaveTutorial = false)
	{
		GameHost.ToMainMenu("Matchers");
		CloseTutorial();
		GameHost.Click("LeagueButton");
		GameHost.Run(1);
		GameHost.Click("EventPopUpGroup/InFrame/OkCancel_Cancel");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is LeagueIntroSceneManager, 10f), GameHost.Screen());
		GameHost.Run(1);
		GameHost.Click("ProgressBtn");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is LeagueSettingSceneManager, 10f), GameHost.Screen());
		GameHost.Run(1);
		foreach (string toggle in new string[] { "1/3TimeToggle", "EasyToggle", "Goal1Toggle", "ProgressBtn", "ProgressBtn" })
		{
			GameHost.Click(toggle);
			GameHost.Run(1);
		}
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is LeagueMainSceneManager, 10f), GameHost.Screen());
		GameHost.Run(2);
		Assert.Null(Program.FindActive("GameSimulButton"));
		if (!leaveTutorial)
			CloseTutorial();
		GameHost.Click("VSButton");
		GameHost.Run(1);
		GameHost.Click(playButton);
		GameHost.Run(1);
		GameHost.Click("PlayBallButton");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is HDLSceneManager, 20f), GameHost.Screen());
	}

	static int State(HDLSceneManager hdl) { return hdl.m_HDLHitScene.m_SceneState.GetSceneState(); }

	static bool Active(string name) { return Program.FindActive(name) != null; }

	static string Label(string name)
	{
		GameObject go = PlayerHost.AllObjects.LastOrDefault(g => g != null && g.name == name);
		UILabel label = go == null ? null : go.GetComponents(typeof(Component)).OfType<UILabel>().FirstOrDefault();
		return label == null ? "" : label.text;
	}

	// The pitcher throws on the bat control's release; the bat swings on its press when the pitched
	// ball is nearer the plate than z (metres).
	static void SwingAt(HDLSceneManager hdl, float z)
	{
		CloseTutorial();
		GameHost.Click("RightButton");
		Assert.True(GameHost.RunUntil(() => State(hdl) == THROW && GlobalData.GetPitcherThrowBall() != null, 10f));
		while (GlobalData.GetPitcherThrowBall() != null && GlobalData.GetPitcherThrowBall().transform.position.z > z)
			PlayerHost.Step();
		GameHost.Click("RightButton");
	}

	// Auto play: the text broadcast plays the whole match, and the result scene shows its score and the
	// winning and losing pitchers' records, this one game counted once.
	[Fact]
	public void LeagueMatchOnAutoPlaysNineInningsToTheResult()
	{
		ToLeagueMatch("AIPlayBtn");
		AISimulationManager sim = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
		List<string> boards = new List<string>();
		List<string> lines = new List<string>();
		Assert.True(GameHost.RunUntil(() =>
		{
			string b = Label("T_APoint") + "-" + Label("T_BPoint");
			if (boards.Count == 0 || boards[boards.Count - 1] != b) boards.Add(b);
			string l = Label("MainBroadCast");
			if (sim.m_Inning == 1 && (lines.Count == 0 || lines[lines.Count - 1] != l)) lines.Add(l);
			return GlobalData.GetGameManager() is LeagueMatchResultSceneManager;
		}, 1200f), GameHost.Screen());
		Assert.True(sim.m_Inning >= 9);
		// the broadcast's board followed the runs to the final score; the first inning went line by line
		Assert.Contains(sim.m_Team[0].m_Score + "-" + sim.m_Team[1].m_Score, boards);
		Assert.True(lines.Count(l => l.Length > 0) >= 3, string.Join("\n", lines));
		for (int t = 0; t < 2; t++)
			Assert.Equal(Enumerable.Range(0, sim.m_Inning).Sum(i => sim.m_Team[t].GetInningScore(i)), sim.m_Team[t].m_Score);
		GameHost.Run(2);
		string screen = GameHost.Screen();
		Assert.Contains("Run/Home: " + sim.m_Team[1].m_Score + "\n", screen);
		Assert.Contains("Run/Away: " + sim.m_Team[0].m_Score + "\n", screen);
		if (sim.m_Team[0].m_Score != sim.m_Team[1].m_Score)
		{
			Assert.EndsWith(" [1-0]", Label("WinningPitcherName"));
			Assert.EndsWith(" [0-1]", Label("LosingPitcherName"));
		}
		GameHost.Stop();
	}

	// Auto play: after each plate appearance the batter and every runner who was on base are on a base,
	// home or out. A single with runners on first and second that the runner from second does not score
	// on sends the runner from first to second, not onto the runner now at third.
	[Fact]
	public void AutoPlayLosesNoRunner()
	{
		ToLeagueMatch("AIPlayBtn");
		// the match's chances the same in every run from here; this one has such a single in the 3rd inning
		UnityEngine.Random.seed = 12;
		AISimulationManager sim = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
		Func<int[]> count = () => new[] { sim.m_Inning * 2 + (int)sim.m_InningType, sim.m_Team[sim.m_InningType == INNING_TYPE.eIT_TOP ? 0 : 1].m_CurrBatterLineUp,
			sim.m_BaseRunner.Count(r => r.m_Runner != null), sim.m_Team[0].m_Score + sim.m_Team[1].m_Score, sim.m_OutCount };
		int[] last = count();
		Assert.True(GameHost.RunUntil(() =>
		{
			int[] now = count();
			if (now[0] == last[0] && now[1] != last[1])
				Assert.True(last[2] + 1 == now[2] + now[3] - last[3] + now[4] - last[4], string.Join(" ", last) + " -> " + string.Join(" ", now));
			last = now;
			return GlobalData.GetGameManager() is LeagueMatchResultSceneManager;
		}, 1200f), GameHost.Screen());
		GameHost.Stop();
	}

	// Auto play's batted balls: the pitcher's strikeout stat less the batter's contact picks the band of
	// angles (AISimulationData): 20 or more the push band, -20 to 20 the centre band, below -20 the pull
	// band, each split right/centre/left by the same weights. The centre band's ranges lie 2.5 to 5
	// degrees right of the pull band's (centre -15..15 against -20..10), so over many balls from
	// match-ups with a gap of -20 to 6 the mean angle (mirrored for left-handed batters) is the centre
	// band's: about +1 for a contact of 70 or more, about -4 below (the pull band's: -2.7 and -7.4).
	[Fact]
	public void AutoPlayEvenMatchUpsHitToTheCentreBand()
	{
		ToLeagueMatch("AIPlayBtn");
		AISimulationManager match = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
		// a manager of its own, out of the broadcast (which sends each pitch's stamina to the server)
		AISimulationManager sim = new AISimulationManager();
		sim.Initialize(match.m_Team[1].m_UID, match.m_Team[0].m_UID, 0, 0);
		FieldInfo ballPos = typeof(AISimulationManager).GetField("m_BallPos", BindingFlags.Instance | BindingFlags.NonPublic);
		float contactLine = sim.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_CONTACT);
		List<float>[] angles = { new List<float>(), new List<float>() };	// contact below the line, at or over it
		UnityEngine.Random.seed = 5;
		foreach (int t in new int[] { 0, 1 })
		{
			AISimulationPlayer pitcher = sim.m_Team[1 - t].m_Pitcher;
			BPLAYER_HAND hand = pitcher.GetPlayerCardBaseInfo().GetHand();
			bool leftPitcher = hand == BPLAYER_HAND.eBPH_LTLH || hand == BPLAYER_HAND.eBPH_LTRH;
			foreach (AISimulationPlayer batter in sim.m_Team[t].m_BatterLineup)
			{
				float contact = batter.GetBatterContact(leftPitcher), gap = pitcher.GetStrikeOutStat() - contact;
				if (gap < -20f || gap >= 6f)
					continue;
				hand = batter.GetPlayerCardBaseInfo().GetHand();
				float mirror = hand == BPLAYER_HAND.eBPH_LTLH || hand == BPLAYER_HAND.eBPH_RTLH ? -1f : 1f;
				List<float> list = angles[contact >= contactLine ? 1 : 0];
				for (int n = list.Count + 2000; list.Count < n; )
				{
					// a home run leaves the ball where it was: only the balls that land count
					ballPos.SetValue(sim, Vector3.zero);
					sim.OnHit(batter, pitcher);
					Vector3 pos = (Vector3)ballPos.GetValue(sim);
					if (pos != Vector3.zero)
						list.Add(mirror * Mathf.Atan2(pos.x, pos.z) * Mathf.Rad2Deg);
				}
			}
		}
		Assert.True(angles[0].Count > 0 && angles[1].Count > 0);
		Assert.InRange(angles[0].Average(), -5.5f, -2.5f);
		Assert.InRange(angles[1].Average(), -0.8f, 2.5f);
		GameHost.Stop();
	}

	// Batting by hand (the bat control: release to pitch, press to swing), the league screen's tutorial
	// left open over the scene change: the match's own tutorials open and close as on a first visit.
	[Fact]
	public void HandPlayedSwingGoesByItsTiming()
	{
		ToLeagueMatch("AttackPlayBtn", true);
		HDLSceneManager hdl = (HDLSceneManager)GlobalData.GetGameManager();
		Assert.True(GameHost.RunUntil(() => { CloseTutorial(); return State(hdl) == STEAL_BASE && !hdl.m_pause; }, 600f), GameHost.Screen());
		GameHost.Run(0.5f);
		// a swing while the ball has just left the hand is too early: a strike
		SwingAt(hdl, 17f);
		GameHost.Run(0.1f);
		Assert.True(Active("SwingFastBoard"), GameHost.Screen());
		Assert.True(GameHost.RunUntil(() => State(hdl) == CALC_PITCHING, 10f));
		Assert.Equal(1, hdl.GetStrikeCount());
		CloseTutorial();
		GameHost.Click("RightButton");
		Assert.True(GameHost.RunUntil(() => State(hdl) == STEAL_BASE, 10f));
		GameHost.Run(0.5f);
		// a swing timed to meet the ball at the plate: in play (or foul), or a strike when the bat misses it
		SwingAt(hdl, 2.4f);
		int after = -1;
		Assert.True(GameHost.RunUntil(() => { after = State(hdl); return after == USER_CONTROL_WAIT || after == FOUL_BALL || after == CALC_PITCHING; }, 10f));
		Assert.False(Active("SwingFastBoard") || Active("SwingSlowBoard"));
		Assert.True(after != CALC_PITCHING || hdl.GetStrikeCount() == 2);
		GameHost.Stop();
	}

	// Batting by hand, balls put in play come down as hits too: a batter reaches first and the
	// board counts his hit. A pickoff throw to first settles and the pitch comes; then the user's
	// steal sign sends the runner on the pitch (taken) and the catcher's throw to second judges him.
	[Fact]
	public void HandPlayedBallsInPlayPutARunnerOnWhoseStealIsJudged()
	{
		ToLeagueMatch("AttackPlayBtn");
		HDLSceneManager hdl = (HDLSceneManager)GlobalData.GetGameManager();
		AIBaseRunnerManager runners = hdl.GetAIPlayerManager().m_BaseRunnerManager;
		Func<bool> toPitch = () =>
		{
			CloseTutorial();
			if (State(hdl) == CALC_PITCHING)
				Program.Click("RightButton");
			return State(hdl) == STEAL_BASE && !hdl.m_pause;
		};
		// the match's chances (pitches, steering, the AI's choices) the same in every run from here
		UnityEngine.Random.seed = 7;
		float[] timings = { 2.7f, 2.4f, 2.1f };
		for (int pitch = 0; ; pitch++)
		{
			Assert.True(GameHost.RunUntil(toPitch, 600f), GameHost.Screen());
			if (runners.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER) != null && runners.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER) == null)
				break;
			Assert.True(pitch < 60, "no batter reached first in 60 pitches");
			GameHost.Run(0.5f);
			SwingAt(hdl, timings[pitch % timings.Length]);
		}
		Assert.True(hdl.GetAIPlayerManager().m_AttackTeam.GetHit() > 0);
		AIPlayer runner = runners.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
		int outs = hdl.GetOutCount();
		GameHost.Run(0.5f);
		// the pitcher's pickoff throw to first, as his AI may choose it instead of the pitch: the
		// play settles and the next pitch comes with the runner still on first
		hdl.ActiveHold(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
		Assert.True(GameHost.RunUntil(() => State(hdl) == USER_CONTROL_WAIT, 1f));
		Assert.True(GameHost.RunUntil(toPitch, 20f), GameHost.Screen());
		Assert.Same(runner, runners.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER));
		GameHost.Run(0.5f);
		CloseTutorial();
		GameHost.Click("2BButton");
		Assert.True(runner.m_bSelectSteal);
		GameHost.Click("RightButton");
		Assert.True(GameHost.RunUntil(() => runners.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER) != runner, 30f), GameHost.Screen());
		Assert.True(runners.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER) == runner || hdl.GetOutCount() == outs + 1 || (outs == 2 && hdl.GetOutCount() == 0),
			"runner " + runner.m_CurrRunningState + " outs " + outs + " -> " + hdl.GetOutCount());
		GameHost.Stop();
	}

	// Full Play by hand: the user's side fields (at home at once; away once it has struck out swinging early),
	// and the match waits for a pitch chosen on the stick. The substitution and option popups take their parts
	// away as they close. A drag on the left stick picks the pitch of that direction, the pitch button throws it.
	[Fact]
	public void FullPlayIsPitchedByHand()
	{
		ToLeagueMatch("PlayBtn");
		HDLSceneManager hdl = (HDLSceneManager)GlobalData.GetGameManager();
		Assert.True(GameHost.RunUntil(() =>
		{
			CloseTutorial();
			if (hdl.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER && State(hdl) == STEAL_BASE && !hdl.m_pause)
			{
				SwingAt(hdl, 17f);
				Assert.False(Active("1BButton") || Active("Return1BButton"));
			}
			else if (hdl.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER && State(hdl) == CALC_PITCHING)
				GameHost.Click("RightButton");
			return hdl.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER && State(hdl) == PREPARE && !GlobalData.GetTutorialManager().IsOnTutorial();
		}, 600f), GameHost.Screen());
		Assert.False(Active("1BButton") || Active("Inningcontinue_Ok") || Active("Inningcontinue_End") || Active("GameEnd"));
		foreach (string[] popup in new string[][] { new[] { "PlayerChange_Btn", "ChangeSubCard1", "ChangePlayerCloseButton" },
			new[] { "Option_Btn", "BGMButton", "OptionCloseButton" } })
		{
			GameHost.Click("UIMenuButton");
			CloseTutorial();
			GameHost.Click(popup[0]);
			Assert.True(Active(popup[1]), GameHost.Screen());
			GameHost.Click(popup[2]);
			Assert.False(Active(popup[1]) || Active(popup[2]), GameHost.Screen());
			GameHost.Click("MainMenuClose_Btn");
		}
		BPlayerCardBaseInfo pitcher = hdl.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo();
		int way = Enumerable.Range(0, 8).First(d => pitcher.GetPitcherPitchType((BPLAYER_PITCH)d) > 0);
		// the stick's pad is centred at (200, 200) px; direction n is n x 45 degrees clockwise from up
		float angle = way * 45f * Mathf.Deg2Rad;
		Program.Drag(new Vector2(200f, 200f), new Vector2(200f + 80f * Mathf.Sin(angle), 200f + 80f * Mathf.Cos(angle)), 0.2f);
		Assert.Equal(THROWTIMING, State(hdl));
		Assert.Equal(pitcher.GetPitcherPitchType((BPLAYER_PITCH)way), hdl.m_PrecdictNo);
		Assert.True(Active("1BButton"));
		GameHost.Run(0.3f);
		GameHost.Click("RightButton");
		Assert.True(GameHost.RunUntil(() => State(hdl) == THROW && GlobalData.GetPitcherThrowBall() != null, 10f));
		GameHost.Stop();
	}

	// Full Play on defence by hand, each ball in play thrown to second at once (2BButton): the runners judge
	// from where the ball is, so a batter who reaches first with the ball already held at second stays there.
	[Fact]
	public void FullPlayBallHeldAtSecondHoldsTheBatterAtFirst()
	{
		ToLeagueMatch("PlayBtn");
		HDLSceneManager hdl = (HDLSceneManager)GlobalData.GetGameManager();
		AIPlayerManager aim = hdl.GetAIPlayerManager();
		AIBaseRunnerManager runners = aim.m_BaseRunnerManager;
		UnityEngine.Random.seed = 11;
		for (int pitch = 0; ; pitch++)
		{
			Assert.True(pitch < 80 && GameHost.RunUntil(() =>
			{
				CloseTutorial();
				if (hdl.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER && State(hdl) == STEAL_BASE && !hdl.m_pause)
					SwingAt(hdl, 17f);
				else if (hdl.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER && State(hdl) == CALC_PITCHING)
					GameHost.Click("RightButton");
				return hdl.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER && State(hdl) == PREPARE && !GlobalData.GetTutorialManager().IsOnTutorial();
			}, 600f), GameHost.Screen());
			bool empty = runners.IsEmptyBaseRunner();
			int runs = aim.m_AttackTeam.GetRun();
			BPlayerCardBaseInfo pitcher = hdl.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo();
			float angle = Enumerable.Range(0, 8).First(d => pitcher.GetPitcherPitchType((BPLAYER_PITCH)d) > 0) * 45f * Mathf.Deg2Rad;
			Program.Drag(new Vector2(200f, 200f), new Vector2(200f + 80f * Mathf.Sin(angle), 200f + 80f * Mathf.Cos(angle)), 0.2f);
			GameHost.Run(0.3f);
			GameHost.Click("RightButton");
			if (!GameHost.RunUntil(() => GlobalData.GetSMHitBall() != null && aim.GetAIBallStatus() == AI_BALL_STATUS.eABS_GROUND_STATUS, 8f))
				continue;
			GameHost.Click("2BButton");
			AIPlayer batter = runners.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER), cover = aim.GetBasePlayer(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
			bool held = false;
			for (int f = 0; f < 1200 && runners.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER) == batter && batter.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_1B; f++)
			{
				held |= !batter.IsBaseReach() && GlobalData.GetAttachedPlayer() == cover && cover.IsBaseReach();
				PlayerHost.Step();
			}
			if (!empty || !held)
				continue;
			Assert.True(GameHost.RunUntil(() => State(hdl) == PREPARE, 30f), GameHost.Screen());
			Assert.Equal(runs, aim.m_AttackTeam.GetRun());
			Assert.Same(batter, runners.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER));
			break;
		}
		GameHost.Stop();
	}

	// The bunt is held (press, frames, release): the models' clips have no length, so it meets the ball on
	// the third frame after the press; pressed when the ball will then be mid-zone (z 0.44 m: 16.2 to 17.8 m
	// from the hand), it goes into play.
	[Fact]
	public void HeldBuntIsLaidDown()
	{
		ToLeagueMatch("AttackPlayBtn");
		HDLSceneManager hdl = (HDLSceneManager)GlobalData.GetGameManager();
		for (int pitch = 0; State(hdl) != USER_CONTROL_WAIT; pitch++)
		{
			Assert.True(pitch < 12 && GameHost.RunUntil(() =>
			{
				CloseTutorial();
				if (State(hdl) == CALC_PITCHING)
					GameHost.Click("RightButton");
				return State(hdl) == STEAL_BASE && !hdl.m_pause;
			}, 600f), GameHost.Screen());
			Assert.True(Active("RunGroup/Return1BButton") && Active("BaseButton/2BButton"));
			GameHost.Run(0.5f);
			GameHost.Click("RightButton");
			Assert.True(GameHost.RunUntil(() => State(hdl) == THROW && GlobalData.GetPitcherThrowBall() != null, 10f));
			Assert.False(Active("1BButton") || Active("Return1BButton"));
			GameObject ball = GlobalData.GetPitcherThrowBall();
			for (float z = ball.transform.position.z, step = 0f; ball != null && z - 3f * step > 0.44f; z -= step)
			{
				PlayerHost.Step();
				step = ball == null ? 0f : z - ball.transform.position.z;
			}
			Assert.True(Program.Hold("BuntButton", 1f));
		}
		Assert.Equal(PLAYER_MOTION_TYPE.ePMT_R_RUN_1, hdl.m_HDLHitScene.m_PlayerBatter.GetMotionEvent().GetLastMotionType());
		GameHost.Stop();
	}

	// Worked by hand, no drag, g = 9.81, landing where the ball's centre is 0.02 m up. The throw:
	// 4.47 = 0.149 kg x 30 m/s, flat from 1.8 m toward home: t = sqrt(2 x 1.78 / 9.81) = 0.6024 s,
	// 18.07 m. The hit: 200 x 2.71 / 160 / 0.149 = 22.735 m/s at 30 degrees up from 1 m,
	// 1 + 11.367t - 4.905t^2 = 0.02 gives t = 2.4007 s, 47.27 m; 20 degrees toward third that is
	// (-16.17, 44.42): fair; 50 degrees toward third it is (-36.21, 30.39): foul.
	[Fact]
	public void PitchAndHitLandWhereWorkedOut()
	{
		GameObject ball = new GameObject("ball");
		BallPhysics3 physics = ball.AddComponent<BallPhysics3>();
		physics.SetRotation(Quaternion.Euler(0f, 180f, 0f));
		physics.SetLHDegree(0f);
		physics.SetStartPos(new Vector3(0f, 1.8f, 18.44f));
		Assert.True(physics.AddForce(0.149f * 30f, true));
		AssertNear(new Vector3(0f, 0.02f, 0.37f), physics.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT));
		Assert.InRange(physics.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT), 0.601f, 0.604f);

		GlobalData.SetHitBall(ball);
		foreach (float lr in new float[] { -20f, -50f })
		{
			physics.Initialize();
			physics.SetRotation(Quaternion.Euler(0f, lr, 0f));
			physics.SetMass(0.149f);
			physics.SetLHDegree(30f);
			physics.SetStartPos(new Vector3(0f, 1f, 0f));
			Assert.True(physics.AddForce(200f, false));
			Assert.InRange(physics.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT), 2.399f, 2.402f);
			AssertNear(lr == -20f ? new Vector3(-16.17f, 0.02f, 44.42f) : new Vector3(-36.21f, 0.02f, 30.39f),
				physics.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT));
			Assert.Equal(lr == -50f, GameRule.CheckFoulBall());
		}

		// The game's own double-play grounder (HDLHitScene's steering list: 3 degrees up, 5.28
		// toward first, 240.662): its hops on the grass take nothing off its pace along the ground,
		// so it is past second base's depth (38.8 m) within 2 s, where the middle infielders play it.
		physics.Initialize();
		physics.SetRotation(Quaternion.Euler(0f, 5.28f, 0f));
		physics.SetMass(0.149f);
		physics.SetLHDegree(3f);
		physics.SetStartPos(new Vector3(0f, 0.8f, 0.3f));
		Assert.True(physics.AddForce(240.662f, false));
		Assert.InRange(physics.GetPosition(2f).z, 38.8f, 50f);
	}

	static void AssertNear(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.05f, "expected " + expected + ", got " + actual);
	}

	// A match left in the 4th inning (the game closed) goes on from there when the user comes back
	// to the league screen and presses VS.
	[Fact]
	public void InterruptedMatchResumesWhereItStopped()
	{
		ToLeagueMatch("AIPlayBtn");
		AISimulationManager sim = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
		Func<string> state = () => sim.m_Inning + " " + sim.m_InningType + " " + sim.m_Team[0].m_Score + "-" + sim.m_Team[1].m_Score;
		Assert.True(GameHost.RunUntil(() => sim.m_Inning >= 4, 600f));
		string before = state();
		GameHost.Restart();
		Assert.True(GameHost.RunUntil(() => PlayerHost.LoadedLevel == "PreLoadingScene", 30f), GameHost.Screen());
		GameHost.Run(1.5f);
		GameHost.Click("GameStart");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is SinglePlayMenuSceneManager && !GameUI.s_IsActive_LoadingUI, 30f), GameHost.Screen());
		GameHost.Run(1);
		GameHost.Click("LeagueButton");
		GameHost.Run(1);
		GameHost.Click("EventPopUpGroup/InFrame/OkCancel_Cancel");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is LeagueMainSceneManager, 10f), GameHost.Screen());
		GameHost.Run(1);
		GameHost.Click("VSButton");
		// frame by frame: the match plays on from the frame its scene opens
		for (int i = 0; i < 1200 && !(GlobalData.GetGameManager() is HDLSceneManager); i++)
			PlayerHost.Step();
		Assert.True(GlobalData.GetGameManager() is HDLSceneManager, GameHost.Screen());
		sim = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
		Assert.Equal(before, state());
		Assert.True(GameHost.RunUntil(() => sim.m_Inning >= 5, 600f));
		GameHost.Stop();
	}
}
