// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, MonoBehaviour) and, in Host,
// the host's part: the scene's objects and one frame per Step call. A plain stand-in, not an engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Alive(a) && Alive(b) ? ReferenceEquals(a, b) : !Alive(a) && !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return o is Object other && this == other; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj, float t = 0) {
			if (obj) Host.pending.Add((obj, Time.time + t));
		}

		/// <summary>Copies a GameObject with its components' public fields; a field pointing into the original points into the copy.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.active = false;
			var map = new Dictionary<Object, Object> { [source] = copy };
			foreach (var c in source.components)
				map[c] = c is Transform ? copy.transform : copy.Add((Component)Activator.CreateInstance(c.GetType()));
			foreach (var c in source.components)
				foreach (var field in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					object value = field.GetValue(c);
					field.SetValue(map[c], value is Object o && map.TryGetValue(o, out var mapped) ? mapped : value);
				}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var b in copy.components.OfType<MonoBehaviour>()) b.Call("Awake");
			copy.SetActive(true);
			return copy;
		}

		public static Object FindObjectOfType(Type type) {
			return Host.objects.Where(go => go.activeSelf).SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name = "GameObject") {
			this.name = name;
			transform = Add(new Transform());
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active && !destroyed; } }
		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		internal T Add<T>(T c) where T : Component {
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>Host side: adds a component, calling Awake, and OnEnable when the object is active.</summary>
		public T AddComponent<T>() where T : Component, new() {
			var c = Add(new T());
			if (c is MonoBehaviour b) {
				b.Call("Awake");
				if (active) b.Call("OnEnable");
			}
			return c;
		}

		public void SetActive(bool value) {
			bool enabling = value && !active;
			active = value;
			foreach (var b in components.OfType<MonoBehaviour>().ToArray()) {
				if (enabling) b.Call("OnEnable");
				if (!value) b.routines.Clear();
			}
		}

		/// <summary>Calls the named method, of any visibility, on each behaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (var b in components.OfType<MonoBehaviour>().ToArray()) b.Call(methodName, value);
		}

		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Host.objects.Where(go => go.activeSelf && go.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal sealed class Routine { public IEnumerator body; public int afterFrame; public float at; }
		internal readonly List<Routine> routines = new List<Routine>();
		internal bool started;

		/// <summary>Runs the coroutine at once up to its first yield, as Unity does.</summary>
		public void StartCoroutine(IEnumerator routine) {
			var r = new Routine { body = routine };
			if (Advance(r)) routines.Add(r);
		}

		public void StartCoroutine(string methodName) { Call(methodName); }

		internal static bool Advance(Routine r) {
			try {
				if (!r.body.MoveNext()) return false;
			} catch (Exception e) {
				Debug.Log(e);
				return false;
			}
			r.afterFrame = Time.frameCount;
			r.at = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			return true;
		}

		/// <summary>Calls a message method if this behaviour has one; an IEnumerator it returns runs as a coroutine.
		/// An exception is logged and stops that call alone, as in Unity.</summary>
		internal void Call(string methodName, object value = null) {
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method is null) return;
			try {
				object result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator routine) StartCoroutine(routine);
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
		}
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class RequireComponent : Attribute {
		public RequireComponent(Type type) { }
	}

	/// <summary>The host's part: the objects of the scene, and one frame per Step.</summary>
	public static class Host {
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float at)> pending = new List<(Object, float)>();

		/// <summary>One frame: time advances, Start then Update run, bodies and agents move, coroutines resume,
		/// then the destroys whose time is up are carried out.</summary>
		public static void Step(float seconds) {
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var b in Behaviours()) if (b.enabled && !b.started) { b.started = true; b.Call("Start"); }
			foreach (var b in Behaviours()) if (b.enabled && b.started && b.gameObject.activeSelf) b.Call("Update");
			foreach (var go in objects.ToArray()) if (go.activeSelf) Physics.Move(go);
			foreach (var b in Behaviours())
				foreach (var r in b.routines.ToArray())
					if (r.afterFrame < Time.frameCount && r.at <= Time.time && b.gameObject.activeSelf && b.routines.Contains(r)
						&& !MonoBehaviour.Advance(r)) b.routines.Remove(r);
			foreach (var p in pending.ToArray())
				if (p.at <= Time.time) {
					pending.Remove(p);
					DestroyNow(p.obj);
				}
			if (Application.loadingUntil <= Time.frameCount) Application.isLoadingLevel = false;
		}

		static IEnumerable<MonoBehaviour> Behaviours() {
			return objects.ToArray().Where(go => go.activeSelf).SelectMany(go => go.components.OfType<MonoBehaviour>().ToArray()).Where(b => !b.destroyed);
		}

		static void DestroyNow(Object obj) {
			if (obj is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			} else if (obj is GameObject go) {
				go.destroyed = true;
				objects.Remove(go);
				foreach (var part in go.components) part.destroyed = true;
			}
		}

		/// <summary>Empties the scene, as a level load does; tests call it to start afresh.</summary>
		public static void Clear() {
			foreach (var go in objects.ToArray()) DestroyNow(go);
			pending.Clear();
		}
	}
}
