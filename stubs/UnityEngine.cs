// Stand-in for the Unity engine (namespace UnityEngine): only the members that the game's scripts
// call, and what the engine's loop (Engine.cs) needs to run them. Nothing is drawn and there is no
// sound device: a clip that plays prints its name, a collider is a sphere around its transform and
// an agent walks straight to its destination.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in the engine, a destroyed object tests false.
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		internal Object copy() => (Object)MemberwiseClone();

		public static void Destroy(Object obj, float t = 0f) { if (obj != null) Engine.destroyAt(obj, Time.time + t); }
		/// <summary>
		/// This stub casts to GameObject, so a component passed here throws InvalidCastException;
		/// Unity accepts a component and keeps its whole GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
		/// <summary>
		/// Only a GameObject can be copied in this stub, and any other Object throws on the cast;
		/// Unity also clones a component, copying its GameObject and returning the copied
		/// component.
		/// </summary>
		public static Object Instantiate(Object original) => Engine.instantiate((GameObject)original);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		/// <summary>A new object stands in the loaded scene, as in the engine.</summary>
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}
		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];
		public Animation animation => GetComponent<Animation>();
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) { active = value; }
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() where T : Component =>
			components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		/// <summary>Calls the method of that name on each behaviour of this object that has one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Behaviour b in components.OfType<Behaviour>().ToList())
				Engine.call(b, methodName, value == null ? new object[0] : new[] { value });
		}
		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Returns nothing in this stub, where Unity returns a Coroutine that StopCoroutine can
		/// take.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Engine.startCoroutine(this, routine); }
		public void Invoke(string methodName, float time) { Engine.invoke(this, methodName, Time.time + time); }
	}

	/// <summary>A child keeps its offset from its parent, so it follows the parent.</summary>
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public Vector3 forward => rotation * new Vector3(0, 0, 1);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public float magnitude => (float)Math.Sqrt(Dot(this, this));
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	}

	/// <summary>The engine's left-handed rotations: z forward, y up.</summary>
	public struct Quaternion
	{
		System.Numerics.Quaternion value;
		public static Quaternion identity => new Quaternion { value = System.Numerics.Quaternion.Identity };
		public static Quaternion LookRotation(Vector3 forward)
		{
			System.Numerics.Vector3 f = new System.Numerics.Vector3(forward.x, forward.y, forward.z);
			if (f == System.Numerics.Vector3.Zero)
				return identity;
			System.Numerics.Matrix4x4 m = System.Numerics.Matrix4x4.CreateWorld(System.Numerics.Vector3.Zero, -f, System.Numerics.Vector3.UnitY);
			return new Quaternion { value = System.Numerics.Quaternion.CreateFromRotationMatrix(m) };
		}
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
			new Quaternion { value = System.Numerics.Quaternion.Slerp(a.value, b.value, Math.Clamp(t, 0f, 1f)) };
		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			System.Numerics.Vector3 v = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(point.x, point.y, point.z), rotation.value);
			return new Vector3(v.X, v.Y, v.Z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color red => new Color { r = 1, a = 1 };
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public static int frameCount { get; internal set; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		/// <summary>max is left out.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// Draws nothing in this stub; Unity shows the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static KeyCode? down;
		public static bool GetKeyDown(KeyCode key) => down == key;
	}

	/// <summary>Kept in a plain text file beside the program, one "key = value" a line, so progress
	/// survives a restart. A float is written with a decimal point.</summary>
	public static class PlayerPrefs
	{
		public static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, object> values;

		static Dictionary<string, object> stored
		{
			get
			{
				if (values == null)
					values = !File.Exists(path) ? new Dictionary<string, object>() : File.ReadAllLines(path).Select(l => l.Split(" = ")).ToDictionary(kv => kv[0],
						kv => int.TryParse(kv[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : (object)float.Parse(kv[1], CultureInfo.InvariantCulture));
				return values;
			}
		}
		public static bool HasKey(string key) => stored.ContainsKey(key);
		public static int GetInt(string key) => stored.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static float GetFloat(string key) => stored.TryGetValue(key, out object v) && v is float f ? f : 0f;
		public static void SetInt(string key, int value) { set(key, value); }
		public static void SetFloat(string key, float value) { set(key, value); }
		public static void DeleteAll() { stored.Clear(); save(); }

		static void set(string key, object value)
		{
			if (value.Equals(stored.GetValueOrDefault(key)))
				return;
			stored[key] = value;
			save();
		}
		static void save()
		{
			File.WriteAllLines(path, stored.Select(kv => kv.Key + " = " + (kv.Value is float f ? f.ToString("0.0######", CultureInfo.InvariantCulture) : kv.Value)));
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { LoadLevelAsync(name); }
		public static AsyncOperation LoadLevelAsync(string levelName) => Engine.pending = new AsyncOperation { level = levelName };
		public static void Quit() { Console.WriteLine("Application.Quit"); Engine.quitting = true; }
		public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
	}

	public class AsyncOperation
	{
		internal string level;
		public bool isDone { get; internal set; }
	}

	/// <summary>Waits in scaled time: it doesn't end while the game is paused.</summary>
	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A sphere around its transform.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>The nearest collider in front of the ray; a collider that the ray starts in is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			Vector3 d = direction * (1f / direction.magnitude);
			foreach (Collider c in Engine.Active<Collider>())
			{
				Vector3 toCenter = c.transform.position - origin;
				float along = Vector3.Dot(toCenter, d), r2 = c.radius * c.radius, centre2 = Vector3.Dot(toCenter, toCenter), miss = centre2 - along * along;
				if (centre2 <= r2 || along < 0 || miss > r2)
					continue;
				float distance = along - (float)Math.Sqrt(r2 - miss);
				if (distance < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = distance, point = origin + d * distance };
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>Walks straight toward its destination at its speed each frame.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3? destination;

		public bool SetDestination(Vector3 target) { destination = target; return true; }
		public float remainingDistance => destination == null ? 0f : Vector3.Distance(transform.position, destination.Value);

		void Update()
		{
			float step = speed * Time.deltaTime, left = remainingDistance;
			if (left > 0f)
				transform.position = left <= step ? destination.Value : transform.position + (destination.Value - transform.position) * (step / left);
		}
	}

	public class Animation : Behaviour
	{
		/// <summary>The default clip, which plays until another is played.</summary>
		public string clip;
		string playing;

		/// <summary>
		/// Always answers true in this stub, even for a name with no clip; Unity returns false when
		/// the animation cannot be played.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
		public bool IsPlaying(string name) => (playing ?? clip) == name;
	}

	public class AudioListener : Behaviour { }

	/// <summary>A blank placeholder: a name and no sound.</summary>
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		/// <summary>
		/// Once set, isPlaying stays true in this stub; in Unity it turns false when a clip that
		/// does not loop ends.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("Music: " + clip.name + (loop ? " (looping)" : ""));
		}
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("Sound: " + clip.name); }
	}
}
