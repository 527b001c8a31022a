// Stand-in for the Unity player: not Unity API. The host and the tests register scenes and
// prefabs here, feed a frame's input and run frames; scripts get their messages as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due, rate;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
		}

		static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static List<GameObject> all = new List<GameObject> ();
		static List<Object> doomed = new List<Object> ();
		static List<Invocation> invocations = new List<Invocation> ();
		static List<Routine> routines = new List<Routine> ();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		static bool loading;
		static string nextScene;

		public static float time;
		public static int errors, loads;
		public static bool quit;
		public static string scene;
		public static List<string> log = new List<string> ();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();
		internal static bool touched;
		internal static Vector3 touchPoint;
		internal static KeyCode? keyUp;

		public static IEnumerable<GameObject> objects { get { return all.ToArray (); } }

		public static void print (string line)
		{
			Console.WriteLine (line);
			log.Add (line);
		}

		public static void registerScene (string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>Makes a built object an asset (not in the scene), loadable by Resources.Load(path).</summary>
		public static void prefab (GameObject go, string path)
		{
			go.asset = true;
			remove (go);
			if (path != null)
				prefabs[path] = go;
		}

		static void remove (GameObject go)
		{
			all.Remove (go);
			foreach (Transform child in go.transform)
				remove (child.gameObject);
		}

		/// <summary>Forgets every object, invocation and log line: a fresh start for a test.</summary>
		public static void reset ()
		{
			foreach (GameObject go in all.ToArray ())
				destroyNow (go);
			all.Clear ();
			invocations.Clear ();
			routines.Clear ();
			log.Clear ();
			errors = 0;
			quit = false;
			nextScene = null;
		}

		internal static void created (GameObject go)
		{
			all.Add (go);
		}

		/// <summary>Destroys what is not kept, then builds the scene; its scripts wake in creation order.</summary>
		public static void load (string name)
		{
			foreach (GameObject go in all.ToArray ())
				if (!go.transform.root.gameObject.kept)
					destroyNow (go);
			scene = name;
			loads++;
			loading = true;
			try {
				scenes[name] ();
			} finally {
				loading = false;
			}
			foreach (GameObject go in all.ToArray ())
				wake (go);
		}

		internal static void requestLoad (string name)
		{
			if (scenes.ContainsKey (name))
				nextScene = name;
			else
				Debug.LogError ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
		}

		/// <summary>Sends Awake, OnEnable and OnDisable to the object's and its children's scripts as their state asks.</summary>
		internal static void wake (GameObject go)
		{
			if (loading)
				return;
			bool live = go.activeInHierarchy;
			foreach (Component c in go.components.ToArray ()) {
				Behaviour b = c as Behaviour;
				if (b == null || b.destroyed)
					continue;
				if (live && !b.awoken) {
					b.awoken = true;
					send (b, "Awake");
				}
				if (live && b.enabled && !b.onEnabled) {
					b.onEnabled = true;
					send (b, "OnEnable");
				} else if ((!live || !b.enabled) && b.onEnabled) {
					b.onEnabled = false;
					send (b, "OnDisable");
				}
			}
			foreach (Transform child in go.transform)
				wake (child.gameObject);
		}

		/// <summary>Calls a script's method by name, private ones included; what it throws is logged as an error.</summary>
		internal static void send (Component target, string name, params object[] args)
		{
			string key = target.GetType ().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m))
				methods[key] = m = target.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters ().Length != args.Length)
				return;
			try {
				m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException.ToString ());
			}
		}

		static IEnumerable<Behaviour> running ()
		{
			foreach (GameObject go in all.ToArray ())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray ())
						if (c is Behaviour && ((Behaviour)c).enabled && !c.destroyed)
							yield return (Behaviour)c;
		}

		public static void touch (Vector3 screenPoint)
		{
			touched = true;
			touchPoint = screenPoint;
		}

		public static void releaseKey (KeyCode key)
		{
			keyUp = key;
		}

		public static void pause (bool paused)
		{
			foreach (Behaviour b in running ())
				send (b, "OnApplicationPause", paused);
		}

		/// <summary>One frame: Start, Update, due invocations, coroutines, OnGUI, then destruction and the scene switch.</summary>
		public static void frame ()
		{
			// Time advances by exactly 1/60 s each frame regardless of the clock, unlike Unity,
			// where it follows real elapsed time.
			time += 1f / 60f;
			bool more = true;
			while (more) {
				more = false;
				foreach (Behaviour b in running ())
					if (!b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy) {
						b.started = more = true;
						send (b, "Start");
					}
			}
			foreach (Behaviour b in running ())
				if (b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy)
					send (b, "Update");
			foreach (Invocation i in invocations.ToArray ())
				if (i.due <= time && invocations.Contains (i)) {
					if (i.rate < 0)
						invocations.Remove (i);
					else
						i.due += i.rate;
					send (i.owner, i.method);
				}
			// Each coroutine takes one step per frame whatever it yielded, a WWW aside, so a timed
			// wait such as WaitForSeconds lasts one frame; Unity would wait it out.
			foreach (Routine r in routines.ToArray ()) {
				routines.Remove (r);
				if (!r.owner.destroyed)
					step (r);
			}
			// OnGUI is sent once per frame, while Unity calls it once per GUI event, layout and
			// repaint at least, so several times a frame.
			foreach (Behaviour b in running ())
				send (b, "OnGUI");
			touched = false;
			keyUp = null;
			foreach (Object o in doomed.ToArray ())
				destroyNow (o);
			doomed.Clear ();
			if (nextScene != null) {
				string name = nextScene;
				nextScene = null;
				load (name);
			}
		}

		internal static void invoke (MonoBehaviour owner, string method, float delay, float rate)
		{
			invocations.Add (new Invocation { owner = owner, method = method, due = time + delay, rate = rate });
		}

		internal static void cancelInvoke (MonoBehaviour owner, string method)
		{
			invocations.RemoveAll (i => i.owner == owner && i.method == method);
		}

		internal static bool isInvoking (MonoBehaviour owner, string method)
		{
			return invocations.Exists (i => i.owner == owner && i.method == method);
		}

		internal static void startCoroutine (MonoBehaviour owner, IEnumerator steps)
		{
			step (new Routine { owner = owner, steps = steps });
		}

		// A request yielded on is waited for: the loop does not run in real time.
		static void step (Routine r)
		{
			if (r.steps.Current is WWW)
				((WWW)r.steps.Current).wait ();
			try {
				if (!r.steps.MoveNext ())
					return;
			} catch (Exception e) {
				Debug.LogError (e.ToString ());
				return;
			}
			routines.Add (r);
		}

		internal static void destroyLater (Object o)
		{
			doomed.Add (o);
		}

		static void destroyNow (Object o)
		{
			GameObject go = o as GameObject;
			if (go != null) {
				foreach (Transform child in go.transform)
					destroyNow (child.gameObject);
				foreach (Component c in go.components.ToArray ())
					destroyNow (c);
				go.transform.setParent (null);
				all.Remove (go);
			} else if (o is Behaviour && ((Behaviour)o).onEnabled) {
				((Behaviour)o).onEnabled = false;
				send ((Component)o, "OnDisable");
			}
			// No OnDestroy is sent here, unlike Unity, which calls it on each script of a
			// destroyed object.
			o.destroyed = true;
			invocations.RemoveAll (i => i.owner == o);
			routines.RemoveAll (r => r.owner == o);
		}
	}
}
