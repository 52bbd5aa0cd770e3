using UnityEngine;
using Xunit;

public class LoginTests
{
	[Fact]
	public void NewDeviceReachesTouchToStart()
	{
		GameHost.Start();
		Assert.True(GameHost.RunUntil(() => PlayerHost.LoadedLevel == "PreLoadingScene", 30f), GameHost.Screen());
		GameHost.Stop();
	}
}
