/*
 * Drives the options screen end to end with GameHost clicks, then checks what each choice leaves
 * behind: saved config, popup messages, files, league state and time scale. The helpers ToOptions,
 * PopupText and PushToggle open the screen and read it back. Before each next step, the tests wait
 * on a scene manager, the loading UI or a server reply. The cloud save tests start a local
 * GameServer.S3Server or an HttpListener that answers 403, and set amazon.AWS_S3_URL to its port
 * once the game is up. Every test ends with GameHost.Stop.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class OptionTests
{
	/// <summary>
	/// Reads the level manager again on every access, so code after a restart sees the current
	/// instance rather than one captured earlier.
	/// </summary>
	static s_LevelManager Game { get { return GlobalData.GetLevelManager(); } }

	/// <summary>
	/// Opens the options from any screen that shows OptionButton. It waits up to 10 seconds for the
	/// GameOptionSceneManager, then runs half a second more; if the manager never appears, the
	/// assert fails with the screen dump.
	/// </summary>
	static void ToOptions()
	{
		GameHost.Click("OptionButton");
		Assert.True(GameHost.RunUntil(() => GameHost.Manager<GameOptionSceneManager>() != null, 10f), GameHost.Screen());
		GameHost.Run(0.5f);
	}

	/// <summary>
	/// Tries OkCancel_Desc, then Ok_Desc2, then Ok_Desc, and returns the text of the first active
	/// one. With no popup it returns the screen dump, so an Assert.Equal against a message fails
	/// showing what was on screen.
	/// </summary>
	static string PopupText()
	{
		GameObject desc = Program.FindActive("OkCancel_Desc") ?? Program.FindActive("Ok_Desc2") ?? Program.FindActive("Ok_Desc");
		return desc != null ? desc.GetComponent<UILabel>().text : GameHost.Screen();
	}

	/// <summary>
	/// Reads the push alarm toggle's value, so the options screen has to be open when it is used.
	/// </summary>
	static bool PushToggle { get { return Program.FindActive("PushAlarmToggleBtn").GetComponent<UIToggle>().value; } }

	[Fact]
	public void SoundAndLanguageChosenInOptionsAreReadBackAtTheNextStart()
	{
		GameHost.ToMainMenu("Settings");
		ToOptions();
		// Muting the music here is read back after the restart as m_BGMMute true, while the effect
		// sound stays unmuted.
		GameHost.Click("BGMToggleBtn");
		// The push toggle starts on; the next click turns it off, and after the restart the
		// options must show it off.
		Assert.True(PushToggle);
		GameHost.Click("PushAlarmToggleBtn");
		// LocalBtn opens the language list and EspBtn picks the language that returns as
		// LANGUAGE.ESP. The list stays open, which is why leaving takes two LeftBtn presses.
		GameHost.Click("LocalBtn");
		GameHost.Click("EspBtn");
		GameHost.Click("GameCreditBtn");
		Assert.Contains("CreditTable/CreditItem(Clone): Thank you for playing", GameHost.Screen());
		Transform credits = Program.FindActive("CreditPanel").transform;
		// The credit panel's height is noted before two seconds run; a higher y afterwards shows
		// the credits moving.
		float top = credits.localPosition.y;
		GameHost.Run(2f);
		Assert.True(credits.localPosition.y > top, "the credits do not roll");
		// the credits, the introduction and the support popup close
		GameHost.Click("Credit(Clone)/Exit");
		GameHost.Click("GameInfoBtn");
		GameHost.Click("Introduce(Clone)/Exit");
		GameHost.Click("GameQuestionBtn");
		GameHost.Click("GameInfoPopUp(Clone)/Close");
		Assert.Null(Program.FindActive("CreditPanel") ?? Program.FindActive("IntroducePanel") ?? Program.FindActive("GameInfoPopUp(Clone)"));
		GameHost.Click("LeftBtn");	// closes the language list
		GameHost.Click("LeftBtn");	// leaves, saving GameConfigData.bin
		Assert.True(GameHost.RunUntil(() => GameHost.Manager<SinglePlayMenuSceneManager>() != null, 10f), GameHost.Screen());

		// After the restart the config loaded at start is checked in PreLoadingScene, before
		// GameStart leads back into the menu.
		GameHost.Restart();
		Assert.True(GameHost.RunUntil(() => PlayerHost.LoadedLevel == "PreLoadingScene", 30f), GameHost.Screen());
		GameConfigData config = Game.m_GameDataStorage.m_gameConfig;
		Assert.True(config.m_BGMMute);
		Assert.False(config.m_effectSoundMute);
		Assert.Equal((int)LANGUAGE.ESP, config.m_Lang);
		Assert.True(config.m_bTutorialRecord[0]);	// the basic tutorial, seen on the first visit to the menu
		Assert.True(BGMManager.GetBgmSource(BGMManager.GetCurrentTrack()).mute);
		// the push setting, which the options read back from the device's
		GameHost.Run(1.5f);
		// The push toggle is checked only from the menu reached through GameStart, with the
		// options opened again.
		GameHost.Click("GameStart");
		Assert.True(GameHost.AwaitServer(() => GlobalData.GetGameManager() is SinglePlayMenuSceneManager), GameHost.Screen());
		ToOptions();
		Assert.False(PushToggle);
		GameHost.Stop();
	}

	[Fact]
	public void ResetsWithoutTheirNeedsUploadsAndTheReportEndInTheGamesMessages()
	{
		GameHost.ToMainMenu("Resets");
		ToOptions();
		// Without a Team Reset item the reset offers a purchase; Cancel declines it and leaves the
		// team as it is.
		GameHost.Click("TeamResetBtn");
		Assert.Equal("You need a Team Reset item. Buy one?", PopupText());
		GameHost.Click("OkCancel_Cancel");
		// A user who has only reached the main menu has no season, so the season reset shows a
		// plain OK popup.
		GameHost.Click("SeasonResetBtn");
		Assert.Equal("There is no league season in progress.", PopupText());
		GameHost.Click("Ok_OK2");
		// the cloud save needs the platform account, which is never signed in here
		GameHost.Click("DataUploadBtn");
		Assert.Equal("Sign in to your account first.", PopupText());
		GameHost.Click("Ok_OK2");

		// the report server is this machine's (FtpManager.REPORT_URL), where nothing listens
		string report = Path.Combine(Application.persistentDataPath, "ReportLog.txt");
		Assert.True(File.Exists(report));
		// Console.Error is swapped for a StringWriter so the FtpManager failure line can be
		// asserted. The finally puts the old writer back even if a click throws.
		StringWriter log = new StringWriter();
		TextWriter stderr = System.Console.Error;
		System.Console.SetError(log);
		try
		{
			GameHost.Click("SendReportBtn");
			GameHost.Click("OkCancel_OK");
		}
		finally
		{
			System.Console.SetError(stderr);
		}
		Assert.Contains("FtpManager::UploadContent() Failed : ftp://127.0.0.1:8228/Report/", log.ToString());
		// After the send the report log is gone and the popup says it was sent, even though the
		// upload line failed.
		Assert.False(File.Exists(report));
		Assert.Equal("The report was sent.", PopupText());
		GameHost.Click("Ok_OK2");
		GameHost.Click("LeftBtn");	// the language list starts closed: one press leaves
		Assert.True(GameHost.RunUntil(() => GameHost.Manager<SinglePlayMenuSceneManager>() != null, 10f), GameHost.Screen());
		GameHost.Stop();
	}

	// Signed in: the upload puts the save on the S3 stand-in (and the game starts again from the logo); a
	// season reset made after it is undone by the download; a download with nothing stored says so, and
	// an upload after it stores the save.
	[Fact]
	public void TheCloudSaveUndoesALaterChangeAndSaysWhenNothingIsStored()
	{
		// A new temporary folder named with a GUID keeps files from earlier runs out of the store.
		// The URL below is built from store.Port.
		GameServer.S3Server store = new GameServer.S3Server(0) { Folder = Path.Combine(Path.GetTempPath(), "gametest-s3-" + System.Guid.NewGuid().ToString("N")) };
		store.Start();
		GameHost.ToLeagueMain("Clouds");
		// Uploads go to the savedata-bucket path, which is why the stored file is expected in the
		// savedata-bucket folder under store.Folder.
		amazon.AWS_S3_URL = "http://127.0.0.1:" + store.Port + "/savedata-bucket/";
		GameHost.Click("HomeBtn");
		Assert.True(GameHost.RunUntil(() => GameHost.Manager<SinglePlayMenuSceneManager>() != null, 10f), GameHost.Screen());
		GameHost.Click("RalratiaLiverButton");
		Assert.True(GameHost.AwaitServer(() => !GameUI.s_IsActive_LoadingUI), GameHost.Screen());
		ToOptions();
		GameHost.Click("DataUploadBtn");
		GameHost.Click("OkCancel_OK");
		GameHost.Run(0.5f);
		Assert.Equal("The save was uploaded. The game will close.", PopupText());
		// The stored file name puts m_nGameIndex between two fixed strings, so it depends on this
		// user's game index.
		string stored = Path.Combine(store.Folder, "savedata-bucket", "$4836" + Game.m_GameDataStorage.m_PersonalInfo.m_nGameIndex + "123");
		Assert.True(File.Exists(stored));
		GameHost.Click("Ok_OK");
		Assert.True(GameHost.AwaitServer(() => GameHost.Manager<SinglePlayMenuSceneManager>() != null && !GameUI.s_IsActive_LoadingUI), GameHost.Screen());
		GameHost.Run(1.5f);

		ToOptions();
		// A season reset made after the upload clears m_OnLeague; the download below has to set it
		// back to true.
		GameHost.Click("SeasonResetBtn");
		GameHost.Click("OkCancel_OK");
		Assert.True(GameHost.RunUntil(() => GameHost.Manager<SinglePlayMenuSceneManager>() != null, 10f), GameHost.Screen());
		Assert.False(Game.m_GameDataStorage.m_LeagueData.m_OnLeague);
		ToOptions();
		GameHost.Click("DataDownloadBtn");
		GameHost.Click("OkCancel_OK");
		GameHost.Run(0.5f);
		Assert.Equal("The save was downloaded. The game will restart.", PopupText());
		// The download removes the stored file, which is why the next download in this test finds
		// nothing.
		Assert.False(File.Exists(stored));
		GameHost.Click("Ok_OK");
		Assert.True(GameHost.AwaitServer(() => GameHost.Manager<SinglePlayMenuSceneManager>() != null && !GameUI.s_IsActive_LoadingUI), GameHost.Screen());
		GameHost.Run(1.5f);
		Assert.True(Game.m_GameDataStorage.m_LeagueData.m_OnLeague);

		ToOptions();
		GameHost.Click("DataDownloadBtn");
		GameHost.Click("OkCancel_OK");
		GameHost.Run(0.5f);
		Assert.Equal("No cloud save was found.", PopupText());
		// that download left the local save closed: an upload in the same visit stores it
		GameHost.Click("Ok_OK");
		GameHost.Click("DataUploadBtn");
		GameHost.Click("OkCancel_OK");
		GameHost.Run(0.5f);
		Assert.Equal("The save was uploaded. The game will close.", PopupText());
		// A length above zero shows the second upload wrote content, not just an empty file.
		Assert.True(new FileInfo(stored).Length > 0);
		store.Stop();
		GameHost.Stop();
	}

	// An upload while the store cannot be reached says that it failed and ends the loading; once the store is
	// back, a download of the save stored before still restores it.
	[Fact]
	public void AnUploadThatCannotReachTheStoreSaysSoAndADownloadAfterItWorks()
	{
		string folder = Path.Combine(Path.GetTempPath(), "gametest-s3-" + System.Guid.NewGuid().ToString("N"));
		GameServer.S3Server store = new GameServer.S3Server(0) { Folder = folder };
		store.Start();
		GameHost.ToMainMenu("Offline");
		amazon.AWS_S3_URL = "http://127.0.0.1:" + store.Port + "/savedata-bucket/";
		GameHost.Click("RalratiaLiverButton");
		Assert.True(GameHost.AwaitServer(() => !GameUI.s_IsActive_LoadingUI), GameHost.Screen());
		ToOptions();
		GameHost.Click("DataUploadBtn");
		GameHost.Click("OkCancel_OK");
		GameHost.Run(0.5f);
		Assert.Equal("The save was uploaded. The game will close.", PopupText());
		GameHost.Click("Ok_OK");
		Assert.True(GameHost.AwaitServer(() => GameHost.Manager<SinglePlayMenuSceneManager>() != null && !GameUI.s_IsActive_LoadingUI), GameHost.Screen());
		GameHost.Run(1.5f);

		// With the store stopped, the upload first asks to overwrite, since the earlier upload
		// stored one. The failed send then shows "No cloud save was found." and must leave the
		// loading UI off.
		store.Stop();
		ToOptions();
		GameHost.Click("DataUploadBtn");
		GameHost.Click("OkCancel_OK");
		GameHost.Run(0.5f);
		Assert.Equal("A cloud save already exists. Overwrite it?", PopupText());
		GameHost.Click("OkCancel_OK");
		GameHost.Run(0.5f);
		Assert.Equal("No cloud save was found.", PopupText());
		Assert.False(GameUI.s_IsActive_LoadingUI);
		GameHost.Click("Ok_OK");

		// A new server on the same port and folder serves the file stored before, so the URL set
		// earlier still reaches it.
		store = new GameServer.S3Server(store.Port) { Folder = folder };
		store.Start();
		GameHost.Click("DataDownloadBtn");
		GameHost.Click("OkCancel_OK");
		GameHost.Run(0.5f);
		Assert.Equal("The save was downloaded. The game will restart.", PopupText());
		store.Stop();
		GameHost.Stop();
	}

	// A store that answers every request with 403, as S3 answers one whose date is more than 15 minutes off its
	// clock; on a free loopback port.
	static HttpListener RefusingStore(out int port)
	{
		// A TcpListener on port 0 gets a free loopback port from the system. It is stopped at once
		// so the HttpListener can bind that port.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		HttpListener store = new HttpListener();
		store.Prefixes.Add("http://127.0.0.1:" + port + "/");
		store.Start();
		// The background thread takes one request at a time, reads its body, answers 403 and
		// closes. It leaves its loop when Close makes GetContext throw one of the two caught
		// exceptions, and as a background thread it never keeps the process alive.
		new System.Threading.Thread(() =>
		{
			try
			{
				while (true)
				{
					HttpListenerContext context = store.GetContext();
					context.Request.InputStream.CopyTo(Stream.Null);
					context.Response.StatusCode = 403;
					context.Response.Close();
				}
			}
			catch (HttpListenerException) { }
			catch (System.ObjectDisposedException) { }
		}) { IsBackground = true }.Start();
		return store;
	}

	// An upload that the store refuses says that it failed and keeps the save on the device.
	[Fact]
	public void AnUploadThatTheStoreRefusesSaysSoAndKeepsTheSave()
	{
		HttpListener store = RefusingStore(out int port);
		GameHost.ToMainMenu("Refused");
		amazon.AWS_S3_URL = "http://127.0.0.1:" + port + "/savedata-bucket/";
		GameHost.Click("RalratiaLiverButton");
		Assert.True(GameHost.AwaitServer(() => !GameUI.s_IsActive_LoadingUI), GameHost.Screen());
		ToOptions();
		GameHost.Click("DataUploadBtn");
		GameHost.Click("OkCancel_OK");
		GameHost.Run(0.5f);
		// A refused upload shows the same message as an unreachable store, and the local save file
		// stays under persistentDataPath.
		Assert.Equal("No cloud save was found.", PopupText());
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "garlania", "mlb2014", "$4836" + Game.m_GameDataStorage.m_PersonalInfo.m_nGameIndex + "123")));
		store.Close();
		GameHost.Stop();
	}

	[Fact]
	public void ResettingTheLeagueReturnsItToItsIntro()
	{
		GameHost.ToLeagueMain("Restarts");
		Assert.True(Game.m_GameDataStorage.m_LeagueData.m_OnLeague);
		GameHost.Click("HomeBtn");
		Assert.True(GameHost.RunUntil(() => GameHost.Manager<SinglePlayMenuSceneManager>() != null, 10f), GameHost.Screen());
		ToOptions();
		GameHost.Click("SeasonResetBtn");
		// Once the confirmation is accepted, m_OnLeague is false and LeagueButton opens the league
		// intro instead of the league main screen.
		Assert.Equal("Reset the season? All progress will be lost.", PopupText());
		GameHost.Click("OkCancel_OK");
		Assert.True(GameHost.RunUntil(() => GameHost.Manager<SinglePlayMenuSceneManager>() != null, 10f), GameHost.Screen());
		Assert.False(Game.m_GameDataStorage.m_LeagueData.m_OnLeague);
		GameHost.Run(1f);
		GameHost.Click("LeagueButton");
		Assert.True(GameHost.RunUntil(() => GameHost.Manager<LeagueIntroSceneManager>() != null, 10f), GameHost.Screen());
		GameHost.Stop();
	}

	[Fact]
	public void TheMenusHelpOpensATutorialAndClosingItRestoresTime()
	{
		GameHost.ToMainMenu("Helpers");
		GameHost.Click("Page7/Contents/CloseBtn");	// the first visit's basic tutorial
		Assert.Equal(1f, Time.timeScale);
		// RightBtn opens the help list and pauses the game by setting Time.timeScale to 0.
		GameHost.Click("RightBtn");
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Program.FindActive("HelpMenuListGrid/HelpMenuBtn(Clone)"));

		GameHost.Click("HelpMenuListGrid/HelpMenuBtn(Clone)");
		Assert.True(GlobalData.GetTutorialManager().IsOnTutorial());
		Assert.Null(Program.FindActive("HelpMenuListGrid/HelpMenuBtn(Clone)"));
		GameHost.Click("DefaultPanel/HelpMenuBtn");	// back to the list, still paused
		Assert.False(GlobalData.GetTutorialManager().IsOnTutorial());
		Assert.Equal(0f, Time.timeScale);
		// Closing the help popup ends it and sets the time scale back to 1.
		GameHost.Click("TAnchor(BR)/Panel/CloseBtn");
		Assert.False(GlobalData.GetTutorialManager().IsOnHelpPopup());
		Assert.Equal(1f, Time.timeScale);
		GameHost.Stop();
	}
}
