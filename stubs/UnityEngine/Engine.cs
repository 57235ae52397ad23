// Stands in for the Unity engine: physics, time, input, the application and the player's frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Physics {
		// The nearest collider whose bounds the ray crosses.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			foreach (Collider c in Player.Colliders(false)) {
				float near = 0, far = maxDistance;
				Bounds b = c.bounds;
				for (int i = 0; i < 3; i++) {
					float o = ray.origin[i], d = ray.direction[i];
					if (d == 0) {
						if (o < b.min[i] || o > b.max[i]) far = -1;
						continue;
					}
					float t1 = (b.min[i] - o) / d, t2 = (b.max[i] - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far) {
					maxDistance = near;
					hitInfo.collider = c;
					hitInfo.point = ray.origin + ray.direction * near;
				}
			}
			return hitInfo.collider;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) => Player.Near(position, radius, layerMask, false).ToArray();
	}

	public static class Physics2D {
		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) => Player.Near(point, radius, layerMask, true).Cast<Collider2D>().ToArray();

		// The 2D collider under the point.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D { collider = (Collider2D)Player.Near(origin, 0, -1, true).FirstOrDefault() };
	}

	public static class Time {
		public static float time, deltaTime;
	}

	public static class Screen {
		public static int width = 480, height = 800;
	}

	// A key down, a button down or up and a touch last one frame.
	public static class Input {
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static bool held, down, up;

		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		public static bool GetMouseButton(int button) => held;
		public static bool GetMouseButtonDown(int button) => down;
		public static bool GetMouseButtonUp(int button) => up;

		// The host's part: input for the next frame.
		public static void PressKey(KeyCode key) => keys.Add(key);
		public static void BeginTouch(Vector2 position) => touches = new[] { new Touch { phase = TouchPhase.Began, position = position } };

		public static void SetMouse(Vector3 position, bool button) {
			mousePosition = position;
			down = button && !held;
			up = held && !button;
			held = button;
		}

		internal static void EndFrame() {
			keys.Clear();
			touches = new Touch[0];
			down = up = false;
		}
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Application {
		// The host's part: each level's builder, by name, and whether the program should stop.
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static bool isQuitting;
		internal static string next;

		// At the end of the frame.
		public static void LoadLevel(string name) => next = name;
		public static void Quit() => isQuitting = true;
	}

	// The host's part: what the Unity player does with the scene.
	public static class Player {
		internal static List<Timer> timers = new List<Timer>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		// Destroys every object of the scene and builds the level; an unknown name changes nothing.
		public static void Load(string level) {
			if (!Application.levels.ContainsKey(level)) {
				Console.Error.WriteLine("No level named " + level);
				return;
			}
			foreach (GameObject g in GameObject.all) Object.Destroy(g);
			GameObject.all.Clear();
			timers.Clear();
			contacts.Clear();
			Application.levels[level]();
		}

		public static void Frame() {
			float deltaTime = 1 / 60f;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (Rigidbody body in Components<Rigidbody>()) body.transform.position += body.velocity * deltaTime;
			Contacts(false);
			Contacts(true);
			List<MonoBehaviour> behaviours = Components<MonoBehaviour>();
			foreach (MonoBehaviour b in behaviours) {
				if (b && b.enabled && !b.started) {
					b.started = true;
					b.Call("Start");
				}
			}
			foreach (MonoBehaviour b in behaviours) {
				if (b && b.enabled && b.started) b.Call("Update");
			}
			foreach (Timer t in timers.ToList()) {
				if (t.due > Time.time || !timers.Contains(t) || !t.behaviour) continue;
				if (t.rate > 0) t.due += t.rate;
				else timers.Remove(t);
				t.behaviour.Call(t.method);
			}
			timers.RemoveAll(t => !t.behaviour);
			GameObject.all.RemoveAll(g => g.dead);
			Input.EndFrame();
			if (Application.next != null) {
				string level = Application.next;
				Application.next = null;
				Load(level);
			}
		}

		// OnTriggerEnter, or OnTriggerEnter2D, on both sides of each pair of colliders that begin to overlap.
		static void Contacts(bool flat) {
			contacts.RemoveWhere(pair => !pair.Item1 || !pair.Item2);
			List<Collider> colliders = Colliders(flat).ToList();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (!a.bounds.Intersects(b.bounds)) contacts.Remove((a, b));
					else if (contacts.Add((a, b))) {
						string message = flat ? "OnTriggerEnter2D" : "OnTriggerEnter";
						a.gameObject.SendMessage(message, b);
						b.gameObject.SendMessage(message, a);
					}
				}
			}
		}

		static List<T> Components<T>() => GameObject.scene.SelectMany(g => g.components.OfType<T>()).ToList();
		internal static IEnumerable<Collider> Colliders(bool flat) => Components<Collider>().Where(c => (c is Collider2D) == flat);

		// Colliders on the layer mask whose bounds come within the radius; flat ones are met in x and y alone.
		internal static IEnumerable<Collider> Near(Vector3 point, float radius, int layerMask, bool flat) => Colliders(flat).Where(c => {
			float gap = 0;
			for (int i = 0; i < (flat ? 2 : 3); i++) {
				float d = Math.Clamp(point[i], c.bounds.min[i], c.bounds.max[i]) - point[i];
				gap += d * d;
			}
			return (layerMask & 1 << c.gameObject.layer) != 0 && gap <= radius * radius;
		});
	}
}
