using UnityEngine;
using Xunit;

public class BattleTests : GameTest
{
	[Fact]
	public void TheScenarioReportsItsMainMissionOnce()
	{
		var go = new GameObject("stage");
		go.AddComponent<GameStage>();
		var missions = go.AddComponent<GameMissionManager>();
		var scenario = go.AddComponent<MissionScenario>();
		UnityEngine.Player.Frame();   // the manager sets its steps up

		scenario.ScenarioMissionClear();
		GameStage.instance.ResurrectionPlayerCamp(false);   // too late: the main mission is decided

		Assert.Equal(SubMissionJudge.Succeed, missions.mainMissionJudge);
	}
}
