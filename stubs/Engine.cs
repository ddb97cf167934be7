// Stand-in for the engine's own loop (part of the Unity engine stand-in): scenes registered under
// their names with the code that builds them, scene loads, and frames of 1/30 s. The example and the
// tests run the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public Behaviour owner;
			public IEnumerator body;
			public int frame;
			public float until;
			public AsyncOperation operation;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Tuple<Behaviour, string, float>> invokes = new List<Tuple<Behaviour, string, float>>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static AsyncOperation pending;

		/// <summary>Set by Application.Quit.</summary>
		public static bool quitting { get; internal set; }

		public static void Register(string name, Action build) { scenes[name] = build; }

		/// <summary>Keeps an object and its children out of the scene, as a prefab is: Find doesn't see
		/// it and nothing runs on it until Instantiate copies it in.</summary>
		public static void Prefab(GameObject prefab)
		{
			foreach (GameObject g in hierarchy(prefab))
				scene.Remove(g);
		}

		/// <summary>The components of type T on the active objects of the scene.</summary>
		public static IEnumerable<T> Active<T>() => scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

		/// <summary>A fresh start of the engine: no objects, no pending work, time running.</summary>
		public static void Reset()
		{
			scene.Clear();
			routines.Clear();
			invokes.Clear();
			destroys.Clear();
			pending = null;
			quitting = false;
			Time.timeScale = 1f;
		}

		/// <summary>Destroys what is not kept with DontDestroyOnLoad, builds the scene, then wakes it.</summary>
		public static void LoadLevel(string name)
		{
			foreach (GameObject g in scene.Where(g => g.transform.parent == null && !g.kept).ToList())
				destroyNow(g);
			Application.loadedLevelName = name;
			Console.WriteLine("Scene loaded: " + name);
			int first = scene.Count;
			scenes[name]();
			awake(scene.Skip(first).ToList());
		}

		/// <summary>Escape is down for the next frame.</summary>
		public static void Press(KeyCode key) { Input.down = key; }

		public static void Frame()
		{
			Time.deltaTime = Time.timeScale / 30f;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			List<Behaviour> live = Active<Behaviour>().Where(b => b.enabled).ToList();
			foreach (Behaviour b in live.Where(b => !b.started))
			{
				b.started = true;
				call(b, "Start");
			}
			foreach (Behaviour b in live)
				if (b && b.enabled && b.gameObject.activeInHierarchy)
					call(b, "Update");
			foreach (Routine r in routines.ToList())
				if (!r.owner)
					routines.Remove(r);
				else if (Time.frameCount > r.frame && Time.time >= r.until && (r.operation == null || r.operation.isDone))
					advance(r);
			foreach (var i in invokes.Where(i => Time.time >= i.Item3).ToList())
			{
				invokes.Remove(i);
				if (i.Item1)
					call(i.Item1, i.Item2);
			}
			foreach (var d in destroys.Where(d => Time.time >= d.Value).ToList())
			{
				destroys.Remove(d);
				destroyNow(d.Key);
			}
			Input.down = null;
			if (pending != null)
			{
				AsyncOperation load = pending;
				pending = null;
				LoadLevel(load.level);
				load.isDone = true;
			}
		}

		internal static void call(Behaviour target, string method, params object[] args)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void startCoroutine(Behaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			advance(r);
		}

		// Runs the coroutine to its next yield and notes what it waits for.
		static void advance(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.frame = Time.frameCount;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = wait == null ? 0f : Time.time + wait.seconds;
			r.operation = r.body.Current as AsyncOperation;
		}

		internal static void invoke(Behaviour owner, string method, float at) { invokes.Add(Tuple.Create(owner, method, at)); }

		internal static void destroyAt(Object obj, float at) { destroys.Add(new KeyValuePair<Object, float>(obj, at)); }

		static void destroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			obj.destroyed = true;
			GameObject g = obj as GameObject;
			if (g == null)
			{
				((Component)obj).gameObject.components.Remove((Component)obj);
				return;
			}
			foreach (Transform child in g.transform.children.ToList())
				destroyNow(child.gameObject);
			foreach (Component c in g.components)
			{
				c.destroyed = true;
				if (c is Behaviour b && b.awoken)
					call(b, "OnDestroy");
			}
			g.transform.parent = null;
			scene.Remove(g);
		}

		static void awake(List<GameObject> objects)
		{
			foreach (Behaviour b in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).ToList())
			{
				b.awoken = true;
				call(b, "Awake");
			}
		}

		static IEnumerable<GameObject> hierarchy(GameObject g) => new[] { g }.Concat(g.transform.children.SelectMany(c => hierarchy(c.gameObject)));

		/// <summary>Copies the object with its children and components into the scene; references inside
		/// the copy point at the copy's own parts.</summary>
		internal static GameObject instantiate(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			foreach (GameObject g in hierarchy(original).ToList())
			{
				GameObject copy = (GameObject)g.copy();
				copy.components = g.components.Select(c => (Component)(map[c] = c.copy())).ToList();
				map[g] = copy;
				scene.Add(copy);
			}
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c);
						if (v is Object o && map.ContainsKey(o))
							f.SetValue(c, map[o]);
						else if (v is List<Transform> list)
							f.SetValue(c, list.Select(x => map[x]).Cast<Transform>().ToList());
						else if (v is Object[] array)
						{
							Array copy = (Array)array.Clone();
							for (int i = 0; i < array.Length; i++)
								if (array[i] != null && map.ContainsKey(array[i]))
									copy.SetValue(map[array[i]], i);
							f.SetValue(c, copy);
						}
					}
			GameObject root = (GameObject)map[original];
			root.transform.parent = null;
			awake(map.Values.OfType<GameObject>().ToList());
			return root;
		}
	}
}
