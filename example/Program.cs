// The start: does Unity's part for the menu, the time mode or the survival mode, and no more. It builds a scene's
// objects from the game's classes with the values a scene would give them, runs frames on the stand-in, delivers the
// player's taps and touch, and prints what the game shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>The scenes' objects, set up as the editor would set them.</summary>
public static class Scenes {
	public static UILabel Label(string name) { return new GameObject(name).AddComponent<UILabel>(); }

	/// <summary>A prefab is an object the host keeps inactive, for the game to copy.</summary>
	static GameObject Prefab(GameObject go) {
		// Inactive objects are skipped by the host's Start and Update and by the tag searches, so
		// a prefab neither acts nor is counted. Instantiate activates each copy it makes.
		go.SetActive(false);
		return go;
	}

	public static GameObject Bullet(string tag) {
		// The tag repeats the name so that bullets of each kind can be counted with
		// FindGameObjectsWithTag.
		var bullet = new GameObject(tag) { tag = tag };
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<Collider>();
		bullet.AddComponent<Damge>();
		bullet.AddComponent<DestroyByTime>().time = 2;
		return Prefab(bullet);
	}

	static GameObject Body(string tag) {
		var go = new GameObject(tag) { tag = tag };
		go.AddComponent<NavMeshAgent>();
		go.AddComponent<Animation>();
		go.AddComponent<Collider>();
		return go;
	}

	/// <summary>
	/// tag is the bot's own team and targetTag the team it attacks.
	/// </summary>
	public static GameObject Bot(string tag, string targetTag) {
		var go = Body(tag);
		go.AddComponent<HealthAlien>();
		var ai = go.AddComponent<AIalien>();
		ai.targetTag = targetTag;
		// These point at the prefab itself. Instantiate points any field that refers to the
		// original object or its components at the copy instead, so each spawned bot moves and
		// fires from itself, while the bullet prefab, a separate object, stays shared.
		ai.Myself = go.transform;
		ai.shootPostion = go;
		ai.bullet = Bullet(GameConst.BULLET);
		ai.ForceShoot = 40;
		return Prefab(go);
	}

	public static GameObject Ally() {
		var go = Body("Team1");
		go.AddComponent<HealthAlliance>();
		var ally = go.AddComponent<Alliance>();
		ally.targetTag = "Team2";
		ally.Myself = go.transform;
		ally.shootPostion = go;
		ally.bullet = Bullet(GameConst.BULLET);
		ally.ForceShoot = 40;
		return Prefab(go);
	}

	/// <summary>A survival enemy: a bot that also fires at the player through its FSM and turns toward the player.</summary>
	public static GameObject Enemy() {
		var go = Bot("Team2", "Team1");
		go.AddComponent<PlayMakerFSM>().FsmName = "FsmScriptInterface";
		var shoot = go.AddComponent<Shoot>();
		shoot.Myself = go.transform;
		shoot.distance = 40;
		go.AddComponent<AIEnemy>();
		return go;
	}

	public static GameObject Spawner(float x, GameObject prefab) {
		var go = new GameObject("Spawner");
		// Height 5 is above the terrain at 0. In the tests, what a spawner makes lands at height 0
		// within 5 of its x.
		go.transform.position = new Vector3(x, 5, 0);
		var spawner = go.AddComponent<Spawner>();
		spawner.ObjectSpawn = new[] { prefab };
		spawner.SpawnAreaSize = 5;
		spawner.ParticleSpawn = Prefab(new GameObject("SpawnParticle"));
		return go;
	}

	public static GameObject Player() {
		var player = new GameObject("Player") { tag = GameConst.PLAYER };
		player.transform.position = new Vector3(-20, 0, -10);
		player.AddComponent<CharacterMotor>();
		player.AddComponent<FPSInputController>();
		return player;
	}

	/// <summary>The terrain, the player, the joystick and the hidden end screen that both modes share.</summary>
	static GameObject[] Field() {
		// Physics.Raycast finds ground only through an active Terrain.
		new GameObject("Terrain").AddComponent<Terrain>();
		var end = new GameObject("EndScreen");
		end.SetActive(false);
		end.AddComponent<EndGameAd>();
		end.AddComponent<Replay>();
		// Callers index this array: 0 is the end screen, 1 the joystick and 2 the player.
		return new[] { end, new GameObject("Joystick"), Player() };
	}

	public static MainMenu Menu() {
		var menu = new GameObject("MainMenu").AddComponent<MainMenu>();
		menu.map = "1";
		menu.mapTexture = new GameObject("MapTexture").AddComponent<UITexture>();
		menu.m1 = new Texture { name = "hangar" };
		menu.m2 = new Texture { name = "fortress" };
		menu.lblMapName = Label("MapName");
		new GameObject("Ads").AddComponent<StartAppAds>();
		return menu;
	}

	public static TimeGameMode TimeMode(int seconds) {
		var field = Field();
		var gun = field[2].AddComponent<Gun>();
		gun.shootPosition = field[2];
		gun.bullet = Bullet("BulletPlayer");
		gun.ForceShoot = 40;
		var fire = new GameObject("FireButton");
		// A tap fires the Gun on Guns, and fires nothing when Guns has none.
		fire.AddComponent<ShootTouch>().Guns = field[2];
		var waves = new GameObject("Waves").AddComponent<WaveManagerModeTime>();
		// Team1 bots come in at x -15 and Team2 bots at x 15, each side aiming at the other.
		waves.SpawnerList = new[] { Spawner(-15, Bot("Team1", "Team2")), Spawner(15, Bot("Team2", "Team1")) };
		// Tagged so that Play and the tests can find the score.
		var score = new GameObject("Score") { tag = "Score" }.AddComponent<Score>();
		score.lblScore = Label("ScoreLabel");
		var hint = new GameObject("Tutorial").AddComponent<DelayHideTut>();
		hint.anim = hint.gameObject.AddComponent<Animator>();
		var mode = new GameObject("TimeGameMode").AddComponent<TimeGameMode>();
		mode.timePlay = seconds;
		mode.lblTime = Label("Clock");
		mode.wmGamePlay = waves;
		mode.endGame = field[0];
		mode.Joytick = field[1];
		mode.controlPlayer = fire;
		mode.player = field[2];
		return mode;
	}

	public static SurvivalMode Survival(int allies) {
		var field = Field();
		var mode = new GameObject("SurvivalMode") { tag = "Survival" }.AddComponent<SurvivalMode>();
		mode.wm = new GameObject("AllyWaves").AddComponent<WaveManagerModeSV>();
		// The ally label starts at this count and drops by one as each ally dies. At zero the mode
		// ends.
		mode.wm.NumEnemyMax = allies;
		mode.wm.SpawnerList = new[] { Spawner(-15, Ally()) };
		mode.wmer = new GameObject("EnemyWaves").AddComponent<WaveManagerModeTime>();
		mode.wmer.SpawnerList = new[] { Spawner(15, Enemy()) };
		mode.lblAlliance = Label("AllyCount");
		mode.endGame = field[0];
		mode.Joytick = field[1];
		mode.controlPlayer = new GameObject("FireButton");
		mode.player = field[2];
		return mode;
	}
}

static class Program {
	/// <summary>
	/// Seconds per frame, so 8 frames make one second and frame % 8 == 0 acts once a second.
	/// </summary>
	const float Frame = 0.125f;

	static void Main(string[] args) {
		// With no argument the game starts at the menu. Any other argument is taken as a level
		// name.
		string level = args.Length > 0 ? args[0] : "menu";
		bool fromMenu = level == "menu";
		if (fromMenu) {
			var menu = Scenes.Menu();
			Host.Step(Frame);
			// From map 1 this moves to map 2, Fortress.
			menu.ChangeMap();
			Console.WriteLine("map " + menu.map + ": " + menu.lblMapName.text + " (" + menu.mapTexture.mainTexture.name + ")");
			menu.SelectSurvivalMode();
			menu.PlayGame();
			// LoadLevel has emptied the scene, so Play builds the level afresh under the name
			// PlayGame gave it.
			level = Application.loadedLevelName;
			Console.WriteLine("level asked for: " + level + "; activity indicator on: " + Handheld.activityIndicatorShown);
		}
		Play(level, fromMenu);
	}

	/// <summary>Builds the scene that the level's name names, then runs it until the end screen shows.</summary>
	static void Play(string level, bool loading) {
		GameObject end, fire = null;
		Func<string> shown;
		// Only a name ending in survival picks survival mode, with 3 allies. Every other name
		// plays time mode for 20 seconds, the only mode in which fire is set and the loop taps.
		if (level.EndsWith("survival")) {
			var mode = Scenes.Survival(3);
			end = mode.endGame;
			shown = () => "allies " + mode.lblAlliance.text;
		} else {
			var mode = Scenes.TimeMode(20);
			var score = GameObject.FindGameObjectWithTag("Score").GetComponent<Score>();
			end = mode.endGame;
			fire = mode.controlPlayer;
			shown = () => "clock " + mode.lblTime.text + " | score " + score.lblScore.text;
		}
		// Added only after a load from the menu. It stops the activity indicator once the level
		// has loaded.
		if (loading) new GameObject("Loading").AddComponent<Loading>();
		var player = GameObject.FindGameObjectWithTag(GameConst.PLAYER);
		// One touch is held all game at (100, 240), inside the left half of the 800 by 480 screen,
		// where touches steer the player.
		Input.touches = new[] { new Touch { position = new Vector2(Screen.width / 8, Screen.height / 2) } };
		bool indicator = Handheld.activityIndicatorShown;
		// Every bullet seen in any frame is kept, so the count is the number of shots fired even
		// after bullets are removed.
		var shots = new HashSet<GameObject>();
		for (int frame = 1; !end.activeSelf; frame++) {
			var foe = GameObject.FindGameObjectWithTag("Team2");
			// Once a second, while the button shows and a Team2 object is active, the player faces
			// that object and taps. A null fire or foe converts to false.
			if (fire && fire.activeSelf && foe && frame % 8 == 0) {
				player.transform.LookAt(foe.transform.position);
				fire.SendMessage("OnClick");
			}
			Host.Step(Frame);
			if (frame == 1) Console.WriteLine("touch moves the player along " + player.GetComponent<CharacterMotor>().inputMoveDirection);
			if (indicator != Handheld.activityIndicatorShown)
				Console.WriteLine("activity indicator on: " + (indicator = Handheld.activityIndicatorShown));
			shots.UnionWith(GameObject.FindGameObjectsWithTag(GameConst.BULLET).Concat(GameObject.FindGameObjectsWithTag("BulletPlayer")));
			if (frame % 8 == 0)
				Console.WriteLine(shown() + " | Team1: " + Bots("Team1") + " | Team2: " + Bots("Team2") + " | shots " + shots.Count);
		}
		Console.WriteLine("end screen shows: " + shown());
	}

	/// <summary>Each bot's state and health.</summary>
	static string Bots(string tag) {
		// Only active objects with the tag are listed, so prefabs are left out. Objects without an
		// AIalien, the allies here, report through Alliance.
		return string.Join(", ", GameObject.FindGameObjectsWithTag(tag).Select(go => {
			var ai = go.GetComponent<AIalien>();
			var ally = go.GetComponent<Alliance>();
			return ai ? ai.currFSM + " " + ai.health : ally.currFSM + " " + ally.health;
		}));
	}
}
