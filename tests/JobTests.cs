using UnityEngine;
using Xunit;

/// <summary>One short test a job of ../shared/jobs.md, through the game's own classes.</summary>
public class JobTests : Scene {
	[Fact]
	public void SurvivalModeCountsAlliesDownAndEnds() {
		var mode = new GameObject("Survival") { tag = "Survival" }.AddComponent<SurvivalMode>();
		mode.wm = new GameObject("Allies").AddComponent<WaveManagerModeSV>();
		mode.wm.SpawnerList = new GameObject[0];
		mode.wm.NumEnemyMax = 3;
		mode.wmer = new GameObject("Enemies").AddComponent<WaveManagerModeTime>();
		mode.wmer.SpawnerList = new GameObject[0];
		mode.lblAlliance = Label();
		mode.endGame = Hidden("End");
		mode.Joytick = new GameObject("Joystick");
		mode.controlPlayer = new GameObject("Controls");
		mode.player = new GameObject("Player");
		Alliance[] allies = { Ally(Vector3.zero), Ally(Vector3.zero), Ally(Vector3.zero) };
		Host.Step(0.125f);
		Assert.Equal("3", mode.lblAlliance.text);
		foreach (var ally in allies) {
			ally.health = 0;
			Host.Step(0.125f);
		}
		Assert.Equal("0", mode.lblAlliance.text);
		Assert.False(mode.wm.enabled || mode.wmer.enabled || mode.player.activeSelf || mode.endGame.activeSelf);
		Run(0.25f);
		Assert.True(mode.endGame.activeSelf);
	}

	[Fact]
	public void BotAttacksReloadsAndDies() {
		var bot = Bot("Team1", "Team2", Vector3.zero);
		new GameObject("Target") { tag = "Team2" }.transform.position = new Vector3(0, 0, 10);
		Run(0.25f);
		Assert.Equal(AIalien.FSM.Attack, bot.currFSM);
		Assert.Equal("Attack_1", bot.animation.playing);
		Assert.Equal(0, Count(GameConst.BULLET));
		Run(0.75f);
		Assert.Equal(1, Count(GameConst.BULLET));
		Assert.Equal(bot.maxnumBullet - 1, bot.numBullet);

		bot.numBullet = 0;
		Host.Step(0.125f);
		Assert.Equal(AIalien.FSM.Reload, bot.currFSM);
		Run(1);
		Assert.Equal(bot.maxnumBullet, bot.numBullet);

		bot.health = 0;
		Host.Step(0.125f);
		Assert.Equal("Death_2", bot.animation.playing);
		Run(0.25f);
		Assert.True(bot == null);
	}
}
