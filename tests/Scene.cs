using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's scene is shared, so the tests run one at a time, each on an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene with no input, builds its objects as the start does, and runs frames.</summary>
public abstract class Scene {
	protected Scene() {
		Host.Clear();
		Input.touches = new Touch[0];
		Input.buttons.Clear();
	}

	protected static void Run(float seconds) {
		for (float t = 0; t < seconds; t += 0.125f) Host.Step(0.125f);
	}

	protected static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

	protected static GameObject Spawn(GameObject prefab, float z) {
		return (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(0, 0, z), Quaternion.identity);
	}

	protected static GameObject Tagged(string tag, float z) {
		var go = new GameObject(tag) { tag = tag };
		go.transform.position = new Vector3(0, 0, z);
		return go;
	}

	/// <summary>What the game writes with Debug.Log while the action runs.</summary>
	protected static string Logged(Action action) {
		var log = new StringWriter();
		TextWriter was = Console.Out;
		Console.SetOut(log);
		try { action(); } finally { Console.SetOut(was); }
		return log.ToString().Replace(Environment.NewLine, "|");
	}
}
