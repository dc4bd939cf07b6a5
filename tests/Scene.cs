using UnityEngine;
using Xunit;

// The stand-in's scene is shared, so the tests run one at a time, each on an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds a scene's objects from the game's classes, as a scene would give them, and runs frames.</summary>
public abstract class Scene {
	protected Scene() { Host.Clear(); }

	protected static void Run(float seconds) {
		for (float t = 0; t < seconds; t += 0.125f) Host.Step(0.125f);
	}

	protected static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

	protected static GameObject Bullet(string tag) {
		var bullet = new GameObject("Bullet") { tag = tag };
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<Collider>();
		bullet.AddComponent<Damge>();
		bullet.SetActive(false);
		return bullet;
	}

	protected static GameObject Body(string tag, Vector3 at) {
		var go = new GameObject(tag) { tag = tag };
		go.transform.position = at;
		go.AddComponent<NavMeshAgent>();
		go.AddComponent<Animation>();
		go.AddComponent<Collider>();
		return go;
	}

	protected static AIalien Bot(string tag, string targetTag, Vector3 at) {
		var go = Body(tag, at);
		go.AddComponent<HealthAlien>();
		var ai = go.AddComponent<AIalien>();
		ai.targetTag = targetTag;
		ai.Myself = go.transform;
		ai.shootPostion = go;
		ai.bullet = Bullet(GameConst.BULLET);
		ai.ForceShoot = 40;
		return ai;
	}

	protected static Alliance Ally(Vector3 at) {
		var go = Body("Team1", at);
		go.AddComponent<HealthAlliance>();
		var ally = go.AddComponent<Alliance>();
		ally.targetTag = "Team2";
		ally.Myself = go.transform;
		ally.shootPostion = go;
		ally.bullet = Bullet(GameConst.BULLET);
		ally.ForceShoot = 40;
		return ally;
	}

	protected static GameObject Hidden(string name) {
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	protected static UILabel Label() { return new GameObject("Label").AddComponent<UILabel>(); }
}
