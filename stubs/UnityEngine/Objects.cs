// Stands in for the Unity engine: objects, components and the scene that the scripts in src/ use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool dead;
		public virtual string name { get; set; }

		// A destroyed or missing object reads as null.
		public static implicit operator bool(Object o) => o is not null && !o.dead;
		public static bool operator ==(Object a, Object b) => a ? (object)a == b : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);

		// Clones the whole hierarchy; references inside it point to the clone's own copies.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var copies = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, copies);
			foreach (Component c in copies.Values.OfType<Component>()) {
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue(c);
						if (value is Object o && copies.ContainsKey(o)) f.SetValue(c, copies[o]);
						if (value is Object[] array) {
							array = (Object[])array.Clone();
							for (int i = 0; i < array.Length; i++) {
								if (array[i] is not null && copies.ContainsKey(array[i])) array[i] = copies[array[i]];
							}
							f.SetValue(c, array);
						}
					}
				}
			}
			copy.name = original.name + "(Clone)";
			copy.transform.rotation = rotation;
			copy.transform.position = position;
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.position = original.transform.position;
			foreach (Component c in original.components.Skip(1)) {
				copies[c] = (Object)c.MemberwiseClone();
				copy.components.Add((Component)copies[c]);
			}
			foreach (Transform child in original.transform.children) Copy(child.gameObject, copies).transform.SetParent(copy.transform);
			return copy;
		}

		// Destroying an object destroys its components and children; it leaves the scene at the end of the frame.
		public static void Destroy(Object o) {
			o.dead = true;
			if (o is GameObject g) {
				foreach (Component c in g.components) c.dead = true;
				foreach (Transform child in g.transform.children) Destroy(child.gameObject);
			}
		}

		public static Object[] FindObjectsOfType(Type type) => GameObject.scene.Where(type.IsInstanceOfType).ToArray();
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		// The host's part: a prefab, and its children, stay out of the scene until Instantiate clones it.
		public bool prefab;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		internal bool live => !dead && !prefab && (transform.parent is null || transform.parent.gameObject.live);
		internal static List<GameObject> scene => all.Where(g => g.live).ToList();

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.tag == tag).ToArray();

		// Runs the method, public or not, on each MonoBehaviour of the object; a method with a parameter gets the value.
		public void SendMessage(string method, object value) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Call(method, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		Vector3 worldPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }

		// World position; children move with their parent.
		public Vector3 position {
			get => worldPosition;
			set {
				Vector3 move = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children) child.position += move;
			}
		}

		public Transform GetChild(int index) => children[index];

		// Keeps the world position.
		public void SetParent(Transform p) {
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Player.timers.Add(new Timer { behaviour = this, method = methodName, due = Time.time + time, rate = repeatRate });
		public void CancelInvoke(string methodName) => Player.timers.RemoveAll(t => t.behaviour == this && t.method == methodName);

		internal void Call(string method, object value = null) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	// A timer of Invoke or InvokeRepeating, in game time.
	class Timer {
		public MonoBehaviour behaviour;
		public string method;
		public float due, rate;
	}

	// Bounds from a size that the scene sets, around the object's position.
	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
		public Bounds bounds => new Bounds(transform.position, size);
	}

	public class Collider2D : Collider { }

	// Mass 1: a force acts for one fixed step of 0.02 s.
	public class Rigidbody : Component {
		public Vector3 velocity;
		public void AddForce(Vector3 force) => velocity += force * 0.02f;
	}

	public class Rigidbody2D : Rigidbody { }

	// Orthographic, centred on its position.
	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
		float pixelsPerUnit => Screen.height / (2 * orthographicSize);

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 d = p - transform.position;
			return new Vector3(d.x * pixelsPerUnit + Screen.width / 2f, d.y * pixelsPerUnit + Screen.height / 2f, d.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s) => transform.position + new Vector3((s.x - Screen.width / 2f) / pixelsPerUnit, (s.y - Screen.height / 2f) / pixelsPerUnit, s.z);
		public Vector3 ViewportToWorldPoint(Vector3 v) => ScreenToWorldPoint(new Vector3(v.x * Screen.width, v.y * Screen.height, v.z));
		public Ray ScreenPointToRay(Vector3 s) => new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0)), new Vector3(0, 0, 1));
	}

	// No renderer: it keeps its parameters and plays nothing.
	public class Animator : Behaviour {
		public float speed = 1;
		Dictionary<string, int> parameters;
		public void SetInteger(string name, int value) => (parameters ??= new Dictionary<string, int>())[name] = value;
	}

	// A sprite is only its size.
	public class SpriteRenderer : Component {
		public Vector2 size = new Vector2(1, 1);
		public Bounds bounds => new Bounds(transform.position, new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y, 0));
	}

	// The speaker's stand-in: it prints which object played.
	public class AudioSource : Behaviour {
		public void Play() => Debug.Log(name + " plays");
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Color color = new Color(1, 1, 1, 1);
	}
}
