using UnityEngine;
using Xunit;

public class MissionTests : Scene
{
	[Fact]
	public void KillQuestStartsInTheFirstFrameAndCountsSpiderDeaths()
	{
		Mission m = Fill(Add<Mission>());
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("loading2"));
		m.SendMessage("SpiderDead");
		Assert.Equal(1, m.SpiderKills);
	}
}
