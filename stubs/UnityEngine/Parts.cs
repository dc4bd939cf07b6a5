// Stand-in for Unity's plain parts: Transform, the least of physics and navigation that lets a fight run, animation,
// time, level loading, input and the screen. No renderer, no physics solver, no navigation mesh.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 forward {
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}
		public void LookAt(Vector3 worldPosition) {
			if (worldPosition != position) rotation = Quaternion.LookRotation(worldPosition - position);
		}
	}

	public class Collider : Component { }

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class Texture : Object { }

	public class Terrain : Component { }

	/// <summary>Mass 1: a force adds to the velocity, which Physics.Move applies each frame.</summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		internal readonly HashSet<GameObject> touched = new HashSet<GameObject>();
		public void AddForce(Vector3 force) { velocity += force; }
	}

	/// <summary>Moves straight toward its destination at its speed until stopped; no navigation mesh.</summary>
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		public Vector3 destination;
		internal bool moving;
		public void Stop(bool stopUpdates) { moving = false; }
		public bool SetDestination(Vector3 target) {
			destination = target;
			moving = true;
			return true;
		}
	}

	public class AnimationState {
		public float length;
	}

	public class Animation : Behaviour {
		public string playing;
		public Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public void CrossFade(string animation) { playing = animation; }
		public AnimationState this[string name] {
			get {
				if (!states.TryGetValue(name, out var state)) states[name] = state = new AnimationState();
				return state;
			}
		}
	}

	public class Animator : Behaviour {
		public string state;
		public void Play(string stateName) { state = stateName; }
	}

	public struct RaycastHit {
		public Vector3 point, normal;
	}

	public static class Physics {
		/// <summary>Hits the active Terrain, taken as flat ground at its transform's height, when the ray points down from above it.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			var terrain = (Terrain)Object.FindObjectOfType(typeof(Terrain));
			if (!terrain || direction.y >= 0 || origin.y < terrain.transform.position.y) return false;
			hitInfo.point = origin + direction * ((origin.y - terrain.transform.position.y) / -direction.y);
			hitInfo.normal = Vector3.up;
			return true;
		}

		/// <summary>One frame of movement for one object: its Rigidbody carries it by its velocity, and on coming within
		/// 1 unit of a Collider it moves toward, it sends that object OnTriggerEnter, once; its NavMeshAgent walks on.</summary>
		internal static void Move(GameObject go) {
			var body = go.rigidbody;
			if (body && body.velocity != Vector3.zero) {
				Vector3 from = go.transform.position, step = body.velocity * Time.deltaTime;
				go.transform.position = from + step;
				foreach (var other in Host.objects.ToArray()) {
					Vector3 p = other.transform.position;
					if (other == go || !other.activeSelf || !other.GetComponent<Collider>() || body.touched.Contains(other)
						|| Vector3.Dot(body.velocity, p - from) <= 0) continue;
					float along = Mathf.Clamp01(Vector3.Dot(p - from, step) / Vector3.Dot(step, step));
					if (Vector3.Distance(from + step * along, p) > 1) continue;
					body.touched.Add(other);
					other.SendMessage("OnTriggerEnter", go.GetComponent<Collider>());
				}
			}
			var agent = go.GetComponent<NavMeshAgent>();
			if (agent && agent.enabled && agent.moving)
				go.transform.position = Vector3.MoveTowards(go.transform.position, agent.destination, agent.speed * Time.deltaTime);
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Application {
		static readonly List<string> levels = new List<string>();
		internal static int loadingUntil;
		public static int targetFrameRate;
		public static string loadedLevelName { get; private set; }
		public static int loadedLevel { get { return levels.IndexOf(loadedLevelName); } }
		public static bool isLoadingLevel { get; internal set; }

		/// <summary>Clears the scene and keeps the level's name; the host then builds that scene.</summary>
		public static void LoadLevel(string name) {
			if (!levels.Contains(name)) levels.Add(name);
			loadedLevelName = name;
			isLoadingLevel = true;
			loadingUntil = Time.frameCount + 1;
			Host.Clear();
		}
		public static void LoadLevel(int index) { LoadLevel(levels[index]); }
	}

	public enum AndroidActivityIndicatorStyle { InversedSmall }

	public static class Handheld {
		public static bool activityIndicatorShown { get; private set; }
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { activityIndicatorShown = true; }
		public static void StopActivityIndicator() { activityIndicatorShown = false; }
	}

	public struct Touch {
		public Vector2 position;
	}

	/// <summary>Axes, buttons and touches are set by the host.</summary>
	public static class Input {
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<string> buttons = new HashSet<string>();
		public static Touch[] touches = new Touch[0];
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out var v) ? v : 0; }
		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}
}
