using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class LoginTests
{
	// A new user through the login chain (device search, team creation, base info, play info) to the
	// main menu, each reply read by the code it is for; then a second start that logs in with the saved
	// certificate.
	[Fact]
	public void NewUserCreatesTeamThenLogsInWithCertificate()
	{
		StringWriter log = new StringWriter();
		TextWriter stderr = Console.Error;
		Console.SetError(log);
		try
		{
			GameHost.ToMainMenu("Tigers");
		}
		finally
		{
			Console.SetError(stderr);
		}
		Assert.DoesNotContain("Unknown", log.ToString());
		Assert.Equal(13, GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);	// Northgate, mid-carousel
		string screen = GameHost.Screen();
		Assert.Contains("TopBarGroup(TL)/TeamName: Tigers", screen);
		Assert.Contains("CurGold: 10,000", screen);
		Assert.Contains("CurStar: 100", screen);
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Ceritification.bin")));

		GameHost.Restart();
		Assert.True(GameHost.AwaitServer(() => PlayerHost.LoadedLevel == "PreLoadingScene"), GameHost.Screen());
		GameHost.Run(1.5f);
		GameHost.Click("GameStart");
		Assert.True(GameHost.AwaitServer(() => GlobalData.GetGameManager() is SinglePlayMenuSceneManager), GameHost.Screen());
		Assert.Equal(13, GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
		Assert.Equal("Tigers", GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName);
		GameHost.Stop();
	}

	// The menu's sign-in signs in to a live account and links the account to it on the server; the next
	// start logs in through the live account, to the same team.
	[Fact]
	public void MenuSignInLinksTheAccountAndTheNextStartLogsInThroughIt()
	{
		GameHost.ToMainMenu("Livers");
		GameDataStorage storage = GlobalData.GetLevelManager().m_GameDataStorage;
		GameHost.Click("RalratiaLiverButton");
		string liveId = UnityToApp.getRalratiaLiveID();
		Assert.True(GameHost.AwaitServer(() => storage.m_RalratiaID == liveId && !GameUI.s_IsActive_LoadingUI), GameHost.Screen());
		Assert.Equal(liveId, storage.m_Ceritification.m_LoginName);

		GameHost.Restart();
		Assert.True(GameHost.AwaitServer(() => PlayerHost.LoadedLevel == "PreLoadingScene"), GameHost.Screen());
		GameHost.Run(1.5f);
		GameHost.Click("GameStart");
		Assert.True(GameHost.AwaitServer(() => GlobalData.GetGameManager() is SinglePlayMenuSceneManager), GameHost.Screen());
		storage = GlobalData.GetLevelManager().m_GameDataStorage;
		Assert.Equal(liveId, storage.m_Ceritification.m_LoginName);
		Assert.Equal("Livers", storage.m_MyTeamData.m_teamName);
		GameHost.Stop();
	}

	// The team page tells what to do; an empty name, a name too short for its script (three Korean
	// characters, where Korean needs four) and a name another team has are refused with the game's
	// message, which for the short name states the rule it broke; Next stays hidden.
	[Fact]
	public void RefusedNamesStayOnTeamCreation()
	{
		GameHost.ToMainMenu("Tigers");
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N")));
		GameHost.Restart();		// another device, the same server
		Assert.True(GameHost.AwaitServer(() => PlayerHost.LoadedLevel == "PreLoadingScene"), GameHost.Screen());
		GameHost.Run(1.5f);
		GameHost.Click("GameStart");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is TeamCreateSceneManager, 10f), GameHost.Screen());
		GameHost.Run(0.5f);
		GameHost.Click("NextBtn");
		GameHost.Run(0.5f);
		Assert.Contains("BottomExplain: " + BCommonStringTBL.GetStringG(1000009) + "\n", GameHost.Screen());
		GameHost.Click("DuplicationBtn");
		Assert.Contains("Nick_Explain: " + BCommonStringTBL.GetStringG(1000006), GameHost.Screen());
		GameHost.Type("Input", "가나다");
		GameHost.Click("DuplicationBtn");
		Assert.Contains("Nick_Explain: " + BCommonStringTBL.GetStringG(1000007), GameHost.Screen());
		Assert.Contains("4 to 16 if it has Korean", BCommonStringTBL.GetStringG(1000007));
		GameHost.Type("Input", "Tigers");
		GameHost.Click("DuplicationBtn");
		Assert.True(GameHost.AwaitServer(() => GameHost.Screen().Contains("Nick_Explain: " + BCommonStringTBL.GetStringG(1000011))), GameHost.Screen());
		Assert.Null(Program.FindActive("NextBtn"));
		GameHost.Stop();
	}

	// A checked name, edited by a key and its backspace back to the same name: the edit hides Next, and
	// checking that name again shows it again. The keyboard runs the input's validators on each key, as
	// NGUI does; the host's typing only sets the text.
	[Fact]
	public void NameEditedBackToTheCheckedOneCanBeCheckedAgain()
	{
		GameHost.Start();
		Assert.True(GameHost.AwaitServer(() => PlayerHost.LoadedLevel == "PreLoadingScene"), GameHost.Screen());
		GameHost.Run(1.5f);
		GameHost.Click("GameStart");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is TeamCreateSceneManager, 10f), GameHost.Screen());
		GameHost.Run(0.5f);
		GameHost.Click("NextBtn");
		GameHost.Run(0.5f);
		GameHost.Type("Input", "Hawks");
		GameHost.Click("DuplicationBtn");
		Assert.True(GameHost.AwaitServer(() => Program.FindActive("NextBtn") != null), GameHost.Screen());
		UIInput input = Program.FindActive("Input").GetComponent<UIInput>();
		input.validator(input.value, 'x');
		GameHost.Type("Input", "Hawksx");
		Assert.Null(Program.FindActive("NextBtn"));
		input.validatorBackspace(input.value, '\b');
		GameHost.Type("Input", "Hawks");
		GameHost.Click("DuplicationBtn");
		Assert.True(GameHost.AwaitServer(() => Program.FindActive("NextBtn") != null), GameHost.Screen());
		GameHost.Stop();
	}

	// A server that takes the connection and never answers: after 20 s the logo says so, and its OK quits
	// the game, as the host decides (the start ends its run; here the world plays on).
	[Fact]
	public void SilentServerTimesOut()
	{
		GameHost.Start();
		TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
		silent.Start();
		GameObject.Find("NetManager").GetComponent<s_NetManager>().m_NetworkManager.LoadConfig("0,127.0.0.1," + ((IPEndPoint)silent.LocalEndpoint).Port);
		string timeout = BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.POPUP_NOTI_SERVER_TIMEOUT);
		GameHost.Run(25f);		// the splash (about 10 s), then 15 s of waiting
		Assert.DoesNotContain(timeout, GameHost.Screen());
		GameHost.Run(10f);
		Assert.Contains(timeout, GameHost.Screen());
		Assert.Equal("LogoScene", PlayerHost.LoadedLevel);
		int quits = 0;
		PlayerHost.RegisterQuit(() => quits++);
		GameHost.Click("Ok_OK2");
		PlayerHost.RegisterQuit(null);
		Assert.Equal(1, quits);
		silent.Stop();
		GameHost.Stop();
	}

	// A frame whose checksum does not match its payload is dropped with the connection.
	[Fact]
	public void WrongChecksumFromServerDisconnects()
	{
		PlayerHost.Reset();
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		s_NetManager net = new GameObject("NetManager").AddComponent<s_NetManager>();
		net.m_NetworkManager.LoadConfig("0,127.0.0.1," + ((IPEndPoint)listener.LocalEndpoint).Port);
		Assert.True(net.ConnectServer());
		using (TcpClient server = listener.AcceptTcpClient())
		{
			// NETCONNECT_RESULT 0 (accepted), first in sequence, checksum 1 where the payload sums to 0
			BinaryWriter frame = new BinaryWriter(server.GetStream());
			frame.Write((ushort)9); frame.Write((byte)PACKET_ENCRYPT_TYPE.pET_NONE); frame.Write((byte)1);
			frame.Write((ushort)1); frame.Write((ushort)PROTOCAL_TYPE.NETCONNECT_RESULT); frame.Write((byte)0);
			frame.Flush();
			Assert.True(GameHost.AwaitServer(() => !net.IsConnect()));
			Assert.False(net.IsConnectComplete());
		}
		listener.Stop();
	}

	// The tables, loaded as the level manager loads them: a row of each kind the jobs read.
	[Fact]
	public void TablesLoadAsTheLevelManagerLoadsThem()
	{
		GameHost.Start();
		Assert.True(GlobalData.GetLevelManager().LoadData());
		TBLManager tbl = GlobalData.GetLevelManager().m_TBLManager;
		BPlayerCard card;
		Assert.True((tbl.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL).FindFromTBL(101011, out card));
		Assert.Equal(101010u, card.m_PlayerUID);
		ItemInfo item;
		Assert.True((tbl.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL).FindFromTBL(43000001, out item));
		Assert.Equal(3600001u, item.ItemNameIndex);
		TeamID team;
		Assert.True((tbl.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL).FindFromTBL(3, out team));
		Assert.Equal("River City Riverhawks", team.m_FullName);
		Assert.Equal(43000015, (tbl.GetTable(TBL_NAME.eTN_BATTENDANCE_TBL) as BattendanceTBL).m_TBL[0, 0].item);
		Assert.Equal(1, (tbl.GetTable(TBL_NAME.eTN_TABLE_VERSION_TBL) as BTableVersion).GetTableVersion());
		Assert.Equal("Create Team", BCommonStringTBL.GetStringG(1000002));
		GameHost.Stop();
	}

	// A device whose locale writes decimals with a comma (German) reads the tables' decimal points as
	// written: a batter's average, a star price, a point of a pitch's path.
	[Fact]
	public void TablesReadTheirDecimalsUnderACommaLocale()
	{
		CultureInfo locale = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			GameHost.Start();
			Assert.True(GlobalData.GetLevelManager().LoadData());
			TBLManager tbl = GlobalData.GetLevelManager().m_TBLManager;
			BPlayer player;
			Assert.True((tbl.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL).FindFromTBL(101010, out player));
			Assert.Equal(0.227f, player.m_baseRecord[2]);
			BCommonCharge charge;
			Assert.True((tbl.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL).FindFromTBL(101, out charge));
			Assert.Equal(0.99f, charge.m_StarCost);
			Assert.Equal(1.8f, GlobalData.GetLevelManager().m_BallDataManager.GetBallData(1).SPMax[0].y);
		}
		finally
		{
			CultureInfo.CurrentCulture = locale;
		}
		GameHost.Stop();
	}
}
