/*
 * Checks each job the game does by building its objects through Scenes, stepping the host in
 * frames of 0.125 seconds, and asserting on what labels, tags, components and logged lines show.
 * Each test builds its own objects, then steps time with Host.Step or Run, then reads the results;
 * the scene, Time, Input and Application are static, so every value a test sets stays visible to
 * the code it runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One short test for each job the game does, through the game's own classes as the start joins them.</summary>
public class JobTests : Scene {
	[Fact]
	public void MenuPicksMapAndModeThenLoadsTheLevel() {
		var menu = Scenes.Menu();
		// Map 3 stays 3: ChangeMap moves only between 1 and 2, and 1 goes to 2 (Fortress) and back
		// to 1 (Hangar).
		menu.map = "3";
		menu.ChangeMap();
		Assert.Equal("3", menu.map);
		menu.map = "1";
		menu.ChangeMap();
		Assert.Equal(("2", "Fortress", menu.m2), (menu.map, menu.lblMapName.text, menu.mapTexture.mainTexture));
		menu.ChangeMap();
		Assert.Equal(("1", "Hangar", menu.m1), (menu.map, menu.lblMapName.text, menu.mapTexture.mainTexture));
		// The mode chosen last wins, so the level loaded is map 1 with survival, and loading turns
		// the activity indicator on.
		menu.SelectTimeMode();
		menu.SelectSurvivalMode();
		menu.PlayGame();
		Assert.Equal("1survival", Application.loadedLevelName);
		Assert.True(Handheld.activityIndicatorShown);
	}

	[Fact]
	public void LoadingHidesTheIndicatorOnceTheLevelIsLoaded() {
		var menu = Scenes.Menu();
		menu.SelectTimeMode();
		menu.PlayGame();
		var loading = new GameObject("Loading").AddComponent<Loading>();
		// LoadLevel set loadingUntil to the frame after it, and the host clears isLoadingLevel
		// only at the end of that frame's Step. So Loading's Update sees the level still loading
		// on this frame and finished on the next one, when it stops the indicator and goes.
		Host.Step(0.125f);
		Assert.True(Handheld.activityIndicatorShown && loading);
		Host.Step(0.125f);
		Assert.False(Handheld.activityIndicatorShown || loading);
	}

	[Fact]
	public void TimeModeCountsDownThenFreezesBotsAndShowsTheEnd() {
		var mode = Scenes.TimeMode(8);
		// A bot 1000 away still counts as a fighter, so it must be frozen at the end too.
		var far = Spawn(Scenes.Bot("Team1", "Team2"), 1000).GetComponent<AIalien>();
		Host.Step(0.125f);
		Assert.Equal("0:7", mode.lblTime.text);
		Run(1);
		Assert.Equal("[0000FF]6", mode.lblTime.text);
		// After 8.125 more seconds the 8-second clock has run out: the waves stop, every bot is
		// disabled and the player is hidden, but the end screen comes only a quarter second later.
		Run(8.125f);
		Assert.False(mode.wmGamePlay.spawnenable || far.enabled || mode.player.activeSelf || mode.endGame.activeSelf);
		Assert.All(GameObject.FindGameObjectsWithTag("Team1").Concat(GameObject.FindGameObjectsWithTag("Team2")),
			bot => Assert.False(bot.GetComponent<AIalien>().enabled));
		Run(0.25f);
		Assert.True(mode.endGame.activeSelf);
	}

	[Fact]
	public void SurvivalModeCountsAlliesDownAndEnds() {
		var mode = Scenes.Survival(3);
		var ally = Scenes.Ally();
		Host.Step(0.125f);
		Assert.Equal("3", mode.lblAlliance.text);
		for (int i = 2; i >= 0; i--) {
			// Each ally spawned with health 0 takes the count down by one: 3, 2, 1, 0. At zero
			// both wave managers and the player are switched off.
			Spawn(ally, 0).GetComponent<Alliance>().health = 0;
			Host.Step(0.125f);
			Assert.Equal(i.ToString(), mode.lblAlliance.text);
		}
		Assert.False(mode.wm.enabled || mode.wmer.enabled || mode.player.activeSelf || mode.endGame.activeSelf);
		Run(0.25f);
		Assert.True(mode.endGame.activeSelf);
	}

	[Fact]
	public void WaveManagersAndSpawnersPlaceBotsOnTheTerrain() {
		new GameObject("Terrain").AddComponent<Terrain>();
		var allies = new GameObject("AllyWaves").AddComponent<WaveManagerModeSV>();
		allies.NumEnemyMax = 3;
		allies.SpawnerList = new[] { Scenes.Spawner(0, Tagged("Box", 0)), Scenes.Spawner(50, Tagged("Box", 0)) };
		var enemies = new GameObject("EnemyWaves").AddComponent<WaveManagerModeTime>();
		enemies.SpawnerList = new[] { Scenes.Spawner(100, Tagged("Crate", 0)) };
		// The prefabs made here must be inactive, or they would be counted as spawned boxes and
		// crates.
		foreach (var prefab in allies.SpawnerList.Concat(enemies.SpawnerList).Select(s => s.GetComponent<Spawner>().ObjectSpawn[0])) prefab.SetActive(false);
		allies.SpawnerList[0].GetComponent<Spawner>().ParticleSpawn.tag = "Particle";
		// After 3.25 seconds there are 2 boxes and 1 crate. After 6.5 seconds there are 3 boxes,
		// the NumEnemyMax cap, and 2 crates, and the particle is gone. After 9.75 seconds the
		// boxes stay at 3 while the crates reach 3.
		Run(3.25f);
		Assert.Equal((2, 1), (Count("Box"), Count("Crate")));
		var box = GameObject.FindGameObjectWithTag("Box").transform.position;
		// The first box found lies within 5, the SpawnAreaSize, of x 0 or x 50.
		Assert.True(box.y == 0 && box.x >= -5 && box.x < 5 || box.x >= 45 && box.x < 55);
		var particle = GameObject.FindGameObjectWithTag("Particle");
		Assert.Equal(Vector3.up, particle.transform.forward);
		Run(3.25f);
		Assert.Equal((3, 2, false), (Count("Box"), Count("Crate"), (bool)particle));
		Run(3.25f);
		Assert.Equal((3, 3), (Count("Box"), Count("Crate")));
	}

	[Fact]
	public void RobotSpawnerDropsOneEveryThreeSecondsAboveTheTerrain() {
		new GameObject("Terrain").AddComponent<Terrain>();
		var robots = new GameObject("RobotSpawner").AddComponent<SpawerRobo>();
		robots.Enemy = new[] { Tagged("Robot", 0) };
		robots.Enemy[0].SetActive(false);
		robots.radiun = 5;
		Host.Step(0.125f);
		// A robot is dropped on the first frame, at height 1. The next one comes only after 3
		// seconds, on the frame after 0.125 + 2.875 seconds.
		Assert.Equal(1f, GameObject.FindGameObjectWithTag("Robot").transform.position.y);
		Run(2.875f);
		Assert.Equal(1, Count("Robot"));
		Host.Step(0.125f);
		Assert.Equal(2, Count("Robot"));
	}

	[Fact]
	public void BotAttacksReloadsAndDies() {
		var bot = Spawn(Scenes.Bot("Team1", "Team2"), 0).GetComponent<AIalien>();
		Tagged("Team2", 10);
		// The target 10 away brings the Attack state within 0.25 seconds, but the first bullet
		// appears only by the end of the first second.
		Run(0.25f);
		Assert.Equal((AIalien.FSM.Attack, "Attack_1"), (bot.currFSM, bot.animation.playing));
		Assert.Equal(0, Count(GameConst.BULLET));
		Run(0.75f);
		Assert.Equal(1, Count(GameConst.BULLET));
		Assert.Equal(bot.maxnumBullet - 1, bot.numBullet);

		// An empty magazine switches to Reload on the next frame and refills to maxnumBullet
		// within a second.
		bot.numBullet = 0;
		Host.Step(0.125f);
		Assert.Equal(AIalien.FSM.Reload, bot.currFSM);
		Run(1);
		Assert.Equal(bot.maxnumBullet, bot.numBullet);

		bot.health = 0;
		Host.Step(0.125f);
		Assert.Equal("Death_2", bot.animation.playing);
		Run(0.25f);
		// Object's == treats a destroyed object as null, so this passes once the dead bot has been
		// removed.
		Assert.True(bot == null);
	}

	[Fact]
	public void AllyChasesThenAttacksWithinTwentyMetres() {
		var ally = Spawn(Scenes.Ally(), 0).GetComponent<Alliance>();
		Tagged("Team2", 25);
		// At 25 away the ally chases. At the agent's default speed of 3.5 a second it covers up to
		// 7 units in 2 seconds, which brings the gap under 20, where it attacks.
		Run(0.25f);
		Assert.Equal((Alliance.FSM.Chese, "Run"), (ally.currFSM, ally.animation.playing));
		Run(2);
		Assert.Equal((Alliance.FSM.Attack, "Attack_1"), (ally.currFSM, ally.animation.playing));
	}

	[Fact]
	public void BulletsHurtAndPlayerHitsScore() {
		var score = new GameObject("Score") { tag = "Score" }.AddComponent<Score>();
		score.lblScore = Scenes.Label("ScoreLabel");
		var bot = Spawn(Scenes.Bot("Team2", "none"), 10).GetComponent<AIalien>();
		var bullet = Spawn(Scenes.Bullet("BulletPlayer"), 0);
		bullet.GetComponent<Damge>().Dam = 30;
		// With mass 1 the force becomes a velocity of 40, or 5 units a frame, so the bullet
		// reaches the bot within 0.5 seconds. A player bullet's hit then takes 30 health and adds
		// 100 to the score.
		bullet.rigidbody.AddForce(Vector3.forward * 40);
		Run(0.5f);
		Assert.Equal((70, 100, "100"), (bot.health, score.score, score.lblScore.text));
		Assert.True(bullet == null);
	}

	[Fact]
	public void EnemyFiresThroughItsFsmAndTurnsTowardThePlayer() {
		var player = Scenes.Player();
		var enemy = Spawn(Scenes.Enemy(), 0);
		enemy.transform.position = player.transform.position + new Vector3(10, 0, 0);
		Host.Step(0.125f);
		Assert.Equal("Attack_1", enemy.GetComponent<Animation>().playing);
		Assert.Null(enemy.GetComponent<PlayMakerFSM>().Fsm.lastEvent);
		// After one frame the enemy has turned only part of the way toward the player, who lies
		// along -x. A later frame sends the FSM its HIEN event.
		float x = enemy.transform.forward.x;
		Assert.True(x < 0 && x > -0.5f);
		Run(0.5f);
		Assert.Equal("HIEN", enemy.GetComponent<PlayMakerFSM>().Fsm.lastEvent);
	}

	[Fact]
	public void TouchOnTheLeftHalfSteersThePlayer() {
		var player = Scenes.Player();
		player.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
		// The touch at (200, 360) lies in the left half of the 800 by 480 screen. With the player
		// facing +x it gives a move of 0.25 along x, and the held Jump button sets inputJump.
		Input.touches = new[] { new Touch { position = new Vector2(Screen.width / 4, Screen.height * 0.75f) } };
		Input.buttons.Add("Jump");
		Host.Step(0.125f);
		var motor = player.GetComponent<CharacterMotor>();
		Assert.Equal(new Vector3(0.25f, 0, 0), motor.inputMoveDirection);
		Assert.True(motor.inputJump);
	}

	[Fact]
	public void TapFiresTheGunOnlyWhenThereIsOne() {
		var mode = Scenes.TimeMode(60);
		var button = mode.controlPlayer.GetComponent<ShootTouch>();
		// The joystick has no Gun, so the tap fires nothing. The player's Gun then fires from the
		// player along its facing of +x, with a velocity equal to ForceShoot, 40.
		button.Guns = mode.Joytick;
		mode.controlPlayer.SendMessage("OnClick");
		Assert.Equal(0, Count("BulletPlayer"));
		button.Guns = mode.player;
		mode.player.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
		mode.controlPlayer.SendMessage("OnClick");
		var bullet = GameObject.FindGameObjectWithTag("BulletPlayer");
		Assert.Equal((mode.player.transform.position, new Vector3(40, 0, 0)), (bullet.transform.position, bullet.rigidbody.velocity));
	}

	[Fact]
	public void ReplayResumesTimeAndReloadsTheLevel() {
		Application.LoadLevel("2time");
		var mode = Scenes.TimeMode(60);
		Time.timeScale = 0;
		mode.endGame.SendMessage("OnClick");
		// Replay restores the time scale and reloads the current level. LoadLevel empties the
		// scene, so no objects are left.
		Assert.Equal((1f, "2time", 0), (Time.timeScale, Application.loadedLevelName, Host.objects.Count));
	}

	[Fact]
	public void AdsShowAtSceneStartAndAtEachEndScreen() {
		Scenes.Menu();
		// The menu's ads object loads an ad, shows it and adds a banner on its first frame. Each
		// showing of the end screen loads and shows an ad again, and hiding it logs nothing.
		Assert.Equal("ad: load|ad: show|ad: banner STANDARD BOTTOM|", Logged(() => Host.Step(0.125f)));
		var end = Scenes.TimeMode(60).endGame;
		Assert.Equal("ad: load|ad: show|ad: load|ad: show|", Logged(() => {
			end.SetActive(true);
			end.SetActive(false);
			end.SetActive(true);
		}));
	}

	[Fact]
	public void TutorialHintPlaysThenFades() {
		var hint = new GameObject("Tutorial").AddComponent<DelayHideTut>();
		hint.anim = hint.gameObject.AddComponent<Animator>();
		// The hint waits just over a second before playing, then starts a 1-second fade to clear
		// within the next 2 seconds.
		Run(1);
		Assert.Null(hint.anim.state);
		Host.Step(0.125f);
		Assert.Equal("Tutorial", hint.anim.state);
		Assert.Null(hint.GetComponent<TweenColor>());
		Run(2);
		var tween = hint.GetComponent<TweenColor>();
		Assert.Equal((Color.clear, 1f), (tween.to, tween.duration));
	}

	[Fact]
	public void ObjectIsRemovedItsTimeAfterItStarts() {
		var bullet = Spawn(Scenes.Bullet(GameConst.BULLET), 0);
		// With a time of 2, the bullet is still there after 2 seconds and gone a quarter second
		// later.
		Run(2);
		Assert.True(bullet);
		Run(0.25f);
		Assert.False(bullet);
	}
}
