// Stand-in for the Unity engine, not the engine itself: objects, components, messages, coroutines and the
// frame loop that the host drives, kept as plain state so the game's scripts build and run without Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Destroy(obj) removes the object and its children at once; with a delay the earliest one asked for wins.
		public static void Destroy(GameObject obj, float t = 0)
		{
			obj.doomed = Math.Min(obj.doomed, Time.time + t);
			if (t <= 0)
			{
				obj.Remove();
			}
		}

		public static T FindObjectOfType<T>() where T : class
		{
			return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
		}

		// Copies the hierarchy and its components; references inside it point at the copies.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>();
			var copy = original.Copy(null, position - original.transform.position, map);
			foreach (var pair in map)
			{
				if (pair.Key is Component c && !(c is Transform))
				{
					c.CopyTo((Component)pair.Value, map);
				}
			}
			copy.SetActive(true);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal List<Component> components = new List<Component>();
		internal float doomed = float.MaxValue;
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			return GetComponent<T>() ?? transform.children.Where(t => t.gameObject.activeInHierarchy).Select(t => t.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (var c in components.ToArray())
			{
				c.Call(methodName, value);
			}
		}

		// The host looks up objects by name; an active one is preferred, an inactive one is found too.
		public static GameObject Find(string name)
		{
			return Engine.objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
		}

		internal void Remove()
		{
			destroyed = true;
			Engine.objects.Remove(this);
			foreach (var t in transform.children.ToArray())
			{
				t.gameObject.Remove();
			}
			transform.parent = null;
		}

		internal GameObject Copy(Transform parent, Vector3 shift, Dictionary<object, object> map)
		{
			var o = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, activeSelf = activeSelf };
			map[this] = o;
			map[transform] = o.transform;
			o.transform.parent = parent;
			o.transform.position = transform.position + shift;
			o.transform.eulerAngles = transform.eulerAngles;
			foreach (var c in components.Where(c => c != transform))
			{
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = o;
				o.components.Add(n);
				map[c] = n;
			}
			foreach (var t in transform.children)
			{
				t.gameObject.Copy(o.transform, shift, map);
			}
			return o;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			return gameObject.GetComponentInChildren<T>();
		}

		// Calls a message by name, private methods included; as in the engine, an exception is logged and play goes on.
		internal object Call(string method, object value)
		{
			var key = (GetType(), method);
			if (!methods.TryGetValue(key, out var m))
			{
				methods[key] = m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			try
			{
				return m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}

		// Serialized fields are copied; [NonSerialized] ones keep what a new component starts with.
		internal void CopyTo(Component copy, Dictionary<object, object> map)
		{
			object Map(object v) => v != null && map.TryGetValue(v, out var m) ? m : v;
			for (var t = GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsDefined(typeof(NonSerializedAttribute))))
				{
					var v = f.GetValue(this);
					if (v is Object[] a)
					{
						var b = (Object[])a.Clone();
						for (int i = 0; i < b.Length; i++)
						{
							b[i] = (Object)Map(a[i]);
						}
						v = b;
					}
					f.SetValue(copy, Map(v));
				}
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;
		[NonSerialized] List<(IEnumerator routine, float wake, int frame)> routines = new List<(IEnumerator, float, int)>();
		[NonSerialized] List<(string method, float next, float rate)> invokes = new List<(string, float, float)>();

		public void StartCoroutine(string methodName)
		{
			Step((IEnumerator)Call(methodName, null));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add((methodName, Time.time + time, repeatRate));
		}

		void Step(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), Engine.frame));
			}
		}

		// Runs after Update: coroutines whose wait is over, then the invokes that are due, on scaled time.
		internal void Tick()
		{
			foreach (var r in routines.ToArray())
			{
				if (r.frame < Engine.frame && Time.time >= r.wake)
				{
					routines.Remove(r);
					Step(r.routine);
				}
			}
			for (int i = 0; i < invokes.Count; i++)
			{
				while (Time.time >= invokes[i].next)
				{
					invokes[i] = (invokes[i].method, invokes[i].next + invokes[i].rate, invokes[i].rate);
					Call(invokes[i].method, null);
				}
			}
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// What the host calls: registered scene builders, one frame at a time, and contacts in place of physics.
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static int frame, active, pending = -1;

		public static void Frame()
		{
			frame++;
			if (pending >= 0)
			{
				foreach (var o in objects.ToArray())
				{
					o.Remove();
				}
				active = pending;
				pending = -1;
				Time.timeSinceLevelLoad = 0;
				scenes[active]();
			}
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (var b in Live().Where(b => !b.awoken))
			{
				b.awoken = true;
				b.Call("Awake", null);
			}
			foreach (var b in Live().Where(b => b.enabled && !b.started))
			{
				b.started = true;
				b.Call("Start", null);
			}
			if (Time.timeScale > 0)
			{
				Send("FixedUpdate");
			}
			Send("Update");
			foreach (var b in Live())
			{
				b.Tick();
			}
			foreach (var o in objects.Where(o => Time.time >= o.doomed).ToArray())
			{
				o.Remove();
			}
		}

		static void Send(string message)
		{
			foreach (var b in Live().Where(b => b.enabled))
			{
				b.Call(message, null);
			}
		}

		// Behaviours whose object is still there and active, as they stand when asked.
		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray().Where(b => !b.gameObject.destroyed && b.gameObject.activeInHierarchy);
		}

		// Each object gets OnTriggerEnter2D when the other's collider is a trigger, else OnCollisionEnter2D.
		public static void Touch(GameObject a, GameObject b)
		{
			Contact(a, b.GetComponent<Collider2D>());
			Contact(b, a.GetComponent<Collider2D>());
		}

		static void Contact(GameObject o, Collider2D other)
		{
			if (other.isTrigger)
			{
				o.SendMessage("OnTriggerEnter2D", other);
			}
			else
			{
				o.SendMessage("OnCollisionEnter2D", new Collision2D { collider = other });
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	// A load takes effect at the start of the next frame.
	public static class SceneManager
	{
		public static Scene GetActiveScene()
		{
			return new Scene { buildIndex = Engine.active };
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			if (Engine.scenes.ContainsKey(sceneBuildIndex))
			{
				Engine.pending = sceneBuildIndex;
			}
			else
			{
				Debug.Log("Scene with build index " + sceneBuildIndex + " couldn't be loaded: it is not in the build");
			}
		}
	}
}
