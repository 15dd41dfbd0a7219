// Stand-in for the Unity engine, which cannot run here: the members that src/ calls, and the frame
// loop that Unity runs for its scripts. No rendering, no physics beyond trigger boxes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			Vector3 d = b - a;
			return a + new Vector3(d.x * t, d.y * t, d.z * t);
		}
	}

	public static class Mathf {
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public enum KeyCode { Return, Space, UpArrow, DownArrow, RightArrow, LeftArrow, PageUp, PageDown }

	public static class Input {
		// The keys held now, set by the host.
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
	}

	public static class Time {
		public static float deltaTime = 1f / 60f;
	}

	public static class Screen {
		public static int width = 800, height = 600;
	}

	public struct Rect {
		public Rect(float x, float y, float width, float height) { }
	}

	public static class GUI {
		// The texts of the boxes drawn in the last frame, for the host to show.
		public static List<string> drawn = new List<string>();
		public static void Box(Rect position, string text) { drawn.Add(text); }
	}

	public static class Application {
		public static int loadedLevel;
		// Builds level n in place of the editor's scenes; set by the host.
		public static Action<int> levelLoader;
		static int? pending;

		public static void LoadLevel(int index) { pending = index; }

		public static void RunFrame() {
			List<Component> components = GameObject.scene.SelectMany(g => g.components).ToList();
			List<MonoBehaviour> scripts = components.OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started)) {
				script.started = true;
				script.Send("Start");
			}
			scripts.ForEach(s => s.Send("Update"));
			components.OfType<CharacterController>().ToList().ForEach(c => c.Touch());
			GUI.drawn.Clear();
			scripts.ForEach(s => s.Send("OnGUI"));
			if (pending.HasValue) {
				GameObject.scene.Clear();
				loadedLevel = pending.Value;
				pending = null;
				levelLoader(loadedLevel);
			}
		}
	}

	public class Object {
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }
	}

	public class Transform {
		public Vector3 position;
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new List<GameObject>();
		public Transform transform = new Transform();
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();

		public GameObject() { scene.Add(this); }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		// Message methods are private in scripts, so they are called by name.
		internal void Send(string message, params object[] args) {
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, args);
		}
	}

	public class TextMesh : Component {
		public string text;
	}

	// A trigger box of this size round its object's position.
	public class Collider : Component {
		public Vector3 size;
	}

	public class CharacterController : Component {
		HashSet<Collider> inside = new HashSet<Collider>();

		public void Move(Vector3 motion) { transform.position = transform.position + motion; }

		// OnTriggerEnter once on coming into a box, again only after leaving it.
		internal void Touch() {
			foreach (Collider box in GameObject.scene.SelectMany(g => g.components).OfType<Collider>()) {
				Vector3 d = box.transform.position - transform.position;
				if (Mathf.Abs(d.x) > box.size.x / 2 || Mathf.Abs(d.y) > box.size.y / 2 || Mathf.Abs(d.z) > box.size.z / 2)
					inside.Remove(box);
				else if (inside.Add(box))
					gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => s.Send("OnTriggerEnter", box));
			}
		}
	}
}
