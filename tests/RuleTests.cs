/*
 * Checks game rules by building objects in a fresh scene and stepping the shared host in 0.125 s
 * frames. Each test then asserts on public fields of the bot, the modes, the spawner, the health
 * components and the enemy's PlayMakerFSM.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : Scene {
	[Fact]
	public void BotStatesKeepTheirOrderAndALostTargetIsReplaced() {
		var bot = Spawn(Scenes.Bot("Team1", "Team2"), 0).GetComponent<AIalien>();
		// With nothing tagged Team2 yet, one frame must leave the bot in None.
		Host.Step(0.125f);
		Assert.Equal(AIalien.FSM.None, bot.currFSM);
		var first = Tagged("Team2", 50);
		// Run(0.25f) steps two frames: t=0 and t=0.125.
		Run(0.25f);
		Assert.Equal((AIalien.FSM.Chese, first), (bot.currFSM, bot.target));
		Object.Destroy(first);
		// Destroying the first target and adding a second at z 60 checks that the bot picks a new
		// target.
		var second = Tagged("Team2", 60);
		Run(0.25f);
		Assert.Equal(second, bot.target);
		// Bullets and health are both zeroed before the frame that must reach Dead.
		bot.numBullet = 0;
		bot.health = 0;
		Host.Step(0.125f);
		Assert.Equal(AIalien.FSM.Dead, bot.currFSM);
	}

	[Fact]
	public void ClockShowsMinutesAndSecondsUntilGameOverStopsIt() {
		var mode = Scenes.TimeMode(76);
		Host.Step(0.125f);
		// After one frame, 76 must read as one minute fifteen seconds.
		Assert.Equal("1:15", mode.lblTime.text);
		mode.GameOver();
		// Over 18 frames the label must not change, so GameOver freezes it.
		Run(2.25f);
		Assert.Equal(("1:15", false, true), (mode.lblTime.text, mode.wmGamePlay.spawnenable, mode.endGame.activeSelf));
	}

	[Fact]
	public void SurvivalEndsOnlyAtZeroOrOnGameOver() {
		var mode = Scenes.Survival(3);
		Host.Step(0.125f);
		mode.GamePlay();
		mode.GamePlay();
		Run(0.5f);
		Assert.True(mode.wm.enabled && !mode.endGame.activeSelf);
		mode.GameOver();
		Run(0.25f);
		Assert.True(!mode.wm.enabled && mode.endGame.activeSelf);
	}

	[Fact]
	public void AutoSpawnWaitsAtItsMaximumAndADisabledSpawnerSpawnsNothing() {
		new GameObject("Terrain").AddComponent<Terrain>();
		var spawner = Scenes.Spawner(0, Tagged("Box", 0)).GetComponent<Spawner>();
		spawner.ObjectSpawn[0].SetActive(false);
		spawner.AutoSpawn = true;
		spawner.tagTeam = "Box";
		spawner.SpawnedMax = 2;
		Run(9.5f);
		// After 76 frames the count must still equal SpawnedMax.
		Assert.Equal(2, Count("Box"));
		spawner.Enabled = false;
		Object.Destroy(GameObject.FindGameObjectWithTag("Box"));
		Run(3.5f);
		// The spawner is disabled and one box destroyed, so 28 more frames must leave one box.
		Assert.Equal(1, Count("Box"));
	}

	[Fact]
	public void EachHealthTakesOnlyItsBulletsAndOnlyEnemyHitsScore() {
		var score = new GameObject("Score") { tag = "Score" }.AddComponent<Score>();
		score.lblScore = Scenes.Label("ScoreLabel");
		var botBullet = Spawn(Scenes.Bullet(GameConst.BULLET), 0).GetComponent<Collider>();
		var playerBullet = Spawn(Scenes.Bullet("BulletPlayer"), 0).GetComponent<Collider>();
		var enemy = Spawn(Scenes.Bot("Team2", "none"), 10);
		enemy.SendMessage("OnTriggerEnter", botBullet);
		var allied = Spawn(Scenes.Bot("Team1", "none"), 10);
		allied.GetComponent<HealthAlien>().isAlliance = true;
		allied.SendMessage("OnTriggerEnter", playerBullet);
		Assert.Equal((0, 100, 0), (enemy.GetComponent<AIalien>().health, allied.GetComponent<AIalien>().health, score.score));

		var ally = Spawn(Scenes.Ally(), 10);
		ally.SendMessage("OnTriggerEnter", playerBullet);
		var timeAlly = Spawn(Scenes.Ally(), 10);
		Object.Destroy(timeAlly.GetComponent<HealthAlliance>());
		// Unity defers Destroy to the end of the frame, so this step removes HealthAlliance before
		// the replacement is added.
		Host.Step(0.125f);
		timeAlly.AddComponent<HealthAlianceTimeMode>();
		timeAlly.SendMessage("OnTriggerEnter", playerBullet);
		Assert.Equal((0, 100, 0), (ally.GetComponent<Alliance>().health, timeAlly.GetComponent<Alliance>().health, score.score));
	}

	[Fact]
	public void EnemyHoldsFireWhenDeadOrThePlayerIsOutOfRange() {
		Scenes.Player();
		var far = Spawn(Scenes.Enemy(), 100);
		var dead = Spawn(Scenes.Enemy(), -10);
		dead.GetComponent<AIalien>().isDea = true;
		Run(1);
		// Eight frames at z 100, and at -10 with isDea set, must leave each FSM with no event.
		Assert.All(new[] { far, dead }, enemy => Assert.Null(enemy.GetComponent<PlayMakerFSM>().Fsm.lastEvent));
	}
}
