// A plain stand-in of the Unity engine, not Unity: only the members that the game's scripts, the example
// and the tests use, doing the engine's part just far enough for the scripts to run (see README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool dead;
		internal virtual bool Dead => dead;

		public static implicit operator bool (Object o) => !(o is null) && !o.Dead;
		public static bool operator == (Object a, Object b) => !a == !b && (!a || ReferenceEquals (a, b));
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object o) => o is Object other && this == other;
		public override int GetHashCode () => base.GetHashCode ();

		/// <summary>
		/// Destruction takes effect at once in this stub, whereas Unity destroys the object at the
		/// end of the current frame. A GameObject also takes every object parented under it out of
		/// the host.
		/// </summary>
		public static void Destroy (Object o)
		{
			if (o is GameObject go) go.Kill ();
			else o.dead = true;
		}

		// Components of the given type on active objects, as an array of that type.
		public static Object[] FindObjectsOfType (Type type)
		{
			var found = Host.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).Where (type.IsInstanceOfType).ToArray ();
			var result = Array.CreateInstance (type, found.Length);
			Array.Copy (found, result, found.Length);
			return (Object[]) result;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !dead && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			if (active == value) return;
			active = value;
			foreach (var o in Host.objects.ToArray ())
				if (o.IsUnder (this)) o.Refresh ();
		}

		internal bool IsUnder (GameObject root) => ReferenceEquals (this, root) || (transform.parent is object && transform.parent.gameObject.IsUnder (root));

		internal void Refresh ()
		{
			foreach (var b in components.OfType<Behaviour> ().ToArray ()) b.Refresh ();
		}

		internal void Kill ()
		{
			foreach (var o in Host.objects.Where (o => o.IsUnder (this)).ToArray ()) {
				o.dead = true;
				Host.objects.Remove (o);
			}
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this, name = name };
			components.Add (c);
			if (c is Behaviour b) b.Refresh ();
			return c;
		}

		public T GetComponent<T> () => components.Where (c => !c.dead).OfType<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () => components.Where (c => !c.dead).OfType<T> ().ToArray ();

		public static GameObject Find (string name) => Host.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		public static GameObject FindWithTag (string tag) => FindGameObjectsWithTag (tag).FirstOrDefault ();
		public static GameObject[] FindGameObjectsWithTag (string tag) => Host.objects.Where (o => o.tag == tag && o.activeInHierarchy).ToArray ();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool Dead => dead || gameObject.dead;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		// Calls the script's own message method of that name, if it has one; an exception is logged, as the engine does.
		internal void Send (string method, params object[] args)
		{
			var m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select (a => a.GetType ()).ToArray (), null);
			if (m == null) return;
			try {
				m.Invoke (this, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine ("Exception in " + GetType ().Name + "." + method + ": " + e.InnerException);
			}
		}
	}

	public class Transform : Component
	{
		Vector3 pos;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent { get; private set; }

		// Children keep their place relative to the parent when it moves.
		public Vector3 position {
			get => pos;
			set {
				var shift = value - pos;
				pos = value;
				foreach (var o in Host.objects)
					if (ReferenceEquals (o.transform.parent, this)) o.transform.position += shift;
			}
		}

		public Vector3 forward => rotation * new Vector3 (0, 0, 1);
		public void SetParent (Transform p) => parent = p;
	}

	public class Behaviour : Component
	{
		bool on = true, awoken, live;
		internal bool started;

		public bool enabled {
			get => on;
			set { on = value; Refresh (); }
		}

		public bool isActiveAndEnabled => live && !Dead;

		// Sends Awake once the object is active, then OnEnable or OnDisable as it becomes live or not.
		internal void Refresh ()
		{
			if (Host.loading || Dead) return;
			bool active = gameObject.activeInHierarchy;
			if (active && !awoken) {
				awoken = true;
				Send ("Awake");
			}
			if (active && on != live) {
				live = on;
				Send (live ? "OnEnable" : "OnDisable");
			} else if (!active && live) {
				live = false;
				Send ("OnDisable");
			}
		}

		internal virtual void Tick () { }
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string method, float delay) => Host.timers.Add (new Host.Timer { owner = this, method = method, due = Time.time + delay, rate = -1 });
		public void InvokeRepeating (string method, float delay, float rate) => Host.timers.Add (new Host.Timer { owner = this, method = method, due = Time.time + delay, rate = rate });

		public void StartCoroutine (IEnumerator routine)
		{
			var t = new Host.Timer { owner = this, routine = routine };
			if (t.Step ()) Host.timers.Add (t);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3 ();
		internal N.Vector3 N => new N.Vector3 (x, y, z);
		internal static Vector3 From (N.Vector3 v) => new Vector3 (v.X, v.Y, v.Z);
		public float magnitude => N.Length ();
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 operator + (Vector3 a, Vector3 b) => From (a.N + b.N);
		public static Vector3 operator - (Vector3 a, Vector3 b) => From (a.N - b.N);
		public static Vector3 operator * (Vector3 a, float d) => From (a.N * d);
		/// <summary>
		/// Comparison here is exact, whereas Unity's Vector3 == treats vectors closer than about
		/// 1e-5 as equal.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) => a.N == b.N;
		public static bool operator != (Vector3 a, Vector3 b) => a.N != b.N;
		public override bool Equals (object o) => o is Vector3 v && v == this;
		public override int GetHashCode () => N.GetHashCode ();
		public override string ToString () => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public struct Quaternion
	{
		internal N.Quaternion q;
		public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new Quaternion { q = N.Quaternion.Slerp (a.q, b.q, Math.Clamp (t, 0, 1)) };

		// Turns (0,0,1) toward the direction, y up; a zero direction gives the identity.
		public static Quaternion LookRotation (Vector3 d)
		{
			if (d.magnitude < 1e-6f) return identity;
			var n = N.Vector3.Normalize (d.N);
			return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll (MathF.Atan2 (n.X, n.Z), -MathF.Asin (n.Y), 0) };
		}

		public static Vector3 operator * (Quaternion r, Vector3 v) => Vector3.From (N.Vector3.Transform (v.N, r.q));
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the run, unlike Unity, which saves PlayerPrefs between
		/// sessions; only int keys exist in this stub.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) => ints.TryGetValue (key, out var v) ? v : 0;
		public static void SetInt (string key, int value) => ints[key] = value;
		public static void DeleteAll () => ints.Clear ();
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyUp (KeyCode key) => Host.keysUp.Contains (key);
	}

	public static class Application
	{
		public static void Quit ()
		{
			Console.WriteLine ("Application.Quit");
			Host.quit = true;
		}

		public static void OpenURL (string url) => Console.WriteLine ("OpenURL " + url);
		public static void LoadLevel (string name) => SceneManagement.SceneManager.LoadScene (name);
		public static void LoadLevelAsync (string name) => SceneManagement.SceneManager.LoadScene (name);
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Random
	{
		static System.Random random = new System.Random ();
		public static int Range (int min, int max) => random.Next (min, max);
	}

	// The scene's terrain, flat.
	public class Terrain : Behaviour
	{
		public static Terrain activeTerrain => (Terrain) FindObjectsOfType (typeof (Terrain)).FirstOrDefault ();
		/// <summary>
		/// Height is always 0 here, a flat terrain, whereas Unity samples the terrain's heightmap.
		/// </summary>
		public float SampleHeight (Vector3 worldPosition) => 0;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) => bools[name] = value;
		public bool GetBool (string name) => bools.TryGetValue (name, out var v) && v;
	}

	// Keeps the clip last played or cross-faded.
	public class Animation : Behaviour
	{
		public string clip;
		public void Play (string name) => clip = name;
		public void CrossFade (string name) => clip = name;
		/// <summary>
		/// IsPlaying stays true until another clip is played, whereas Unity's turns false when a
		/// non-looping clip ends. CrossFade switches at once with no blend.
		/// </summary>
		public bool IsPlaying (string name) => clip == name;
	}

	public class AudioSource : Behaviour { }
	public class AudioClip : Object { }
	public class Canvas : Behaviour { }
	public class Collider : Behaviour { }

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	// The host's part of the engine, for the example and the tests: scenes by name, frames, released keys.
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Timer> timers = new List<Timer> ();
		internal static HashSet<KeyCode> keysUp = new HashSet<KeyCode> (), released = new HashSet<KeyCode> ();
		internal static bool loading;
		internal static string scene, pending;
		static Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static int frame;
		public static bool quit;

		public static void Register (string name, Action build) => builders[name] = build;

		// Ends the scene's objects and builds the named one; its objects wake once all are built.
		public static void Load (string name)
		{
			pending = null;
			foreach (var o in objects) o.dead = true;
			objects.Clear ();
			timers.Clear ();
			scene = name;
			loading = true;
			try {
				builders[name] ();
			} finally {
				loading = false;
			}
			foreach (var o in objects.ToArray ()) o.Refresh ();
		}

		public static void Release (KeyCode key) => released.Add (key);

		// Frames of 1/60 s.
		public static void Run (float seconds)
		{
			const float step = 1 / 60f;
			for (int i = Math.Max (1, (int) Math.Round (seconds / step)); i > 0 && !quit; i--) Frame (step);
		}

		static IEnumerable<Behaviour> Live () => objects.ToArray ().SelectMany (o => o.components.OfType<Behaviour> ()).Where (b => b.isActiveAndEnabled).ToArray ();

		static void Frame (float step)
		{
			frame++;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			keysUp = released;
			released = new HashSet<KeyCode> ();

			// A contact here means the other object's position lies within radius of the sphere's
			// centre. No Rigidbody or trigger flag is needed, and only the sphere's own scripts
			// get OnTriggerStay. Unity uses the collider shapes, needs a Rigidbody and messages
			// both objects.
			foreach (var sphere in Live ().OfType<SphereCollider> ())
				foreach (var other in objects.ToArray ()) {
					var col = other.GetComponent<Collider> ();
					if (sphere.isActiveAndEnabled && other != sphere.gameObject && col && col.isActiveAndEnabled
						&& Vector3.Distance (other.transform.position, sphere.transform.position) <= sphere.radius)
						foreach (var script in sphere.gameObject.components.OfType<MonoBehaviour> ().ToArray ()) script.Send ("OnTriggerStay", col);
				}

			foreach (var b in Live ().Where (b => !b.started && b.isActiveAndEnabled)) {
				b.started = true;
				b.Send ("Start");
			}
			foreach (var b in Live ())
				if (b.isActiveAndEnabled) {
					b.Send ("Update");
					b.Tick ();
				}
			foreach (var t in timers.ToArray ())
				if (t.owner.Dead || (t.routine != null && !t.owner.gameObject.activeInHierarchy)) timers.Remove (t);
				else if (t.Due () && !t.Step ()) timers.Remove (t);
			foreach (var b in Live ())
				if (b.isActiveAndEnabled) b.Send ("LateUpdate");

			keysUp.Clear ();
			if (pending != null) Load (pending);
		}

		// An Invoke, an InvokeRepeating or a coroutine, on scaled time; a coroutine's yield of anything else waits a frame.
		internal class Timer
		{
			internal MonoBehaviour owner;
			internal string method;
			internal IEnumerator routine;
			internal float due, rate;
			int waitFrame = -1;

			internal bool Due () => waitFrame >= 0 ? frame > waitFrame : Time.deltaTime > 0 && Time.time >= due;

			// Runs it once; false when it is over.
			internal bool Step ()
			{
				if (routine == null) {
					owner.Send (method);
					due += rate;
					return rate > 0;
				}
				try {
					if (!routine.MoveNext ()) return false;
				} catch (Exception e) {
					Console.WriteLine ("Exception in " + owner.GetType ().Name + " coroutine: " + e);
					return false;
				}
				waitFrame = routine.Current is WaitForSeconds ? -1 : frame;
				if (routine.Current is WaitForSeconds w) due = Time.time + w.seconds;
				return true;
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		// Loads at the end of the frame.
		public static void LoadScene (string name) => Host.pending = name;
		public static Scene GetActiveScene () => new Scene { name = Host.scene };
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.AI
{
	// Moves straight toward its destination at its speed; there is no navigation mesh.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public bool isStopped;
		Vector3 destination;
		bool going;

		public bool SetDestination (Vector3 target)
		{
			destination = target;
			return going = true;
		}

		internal override void Tick ()
		{
			var way = destination - transform.position;
			float step = speed * Time.deltaTime;
			if (going && !isStopped && way.magnitude > 0)
				transform.position = step >= way.magnitude ? destination : transform.position + way * (step / way.magnitude);
		}
	}
}
