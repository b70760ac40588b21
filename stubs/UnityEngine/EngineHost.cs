// Stand-in for the Unity engine (UnityEngine): the host-facing side. Keeps the live objects, runs the frame loop
// (lifecycle calls, fixed steps, coroutines, the Destroy queue, level loads) and makes blank placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static Func<string, bool> BuildScene;       // Application.LoadLevel asks the host to build that scene's objects
		public static Func<string, Object> LoadResource;   // Resources.Load asks; a null answer gives a blank placeholder
		public static Action<string> Log = Console.WriteLine;
		/// <summary>
		/// By default a script exception is rethrown here and stops the frame, whereas Unity logs
		/// the exception and carries on with the next script.
		/// </summary>
		public static Action<Exception> OnException = delegate (Exception e) { ExceptionDispatchInfo.Capture (e).Throw (); };
		public static event Action FrameStarted;
		public static event Action Resetting;
		public static string PrefsPath = "dodgebrawl.prefs";

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		static List<Coroutine> coroutines = new List<Coroutine> ();
		static List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>> ();
		static Dictionary<Type, Dictionary<string, MethodInfo[]>> methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>> ();
		internal static string pendingLevel;
		static bool inFrame, building;
		static double fixedTime;

		// Every live object, active or not (templates excluded).
		public static IEnumerable<GameObject> Objects {
			get { return objects.FindAll (go => !go.template); }
		}

		// Destroys every object now (no callbacks), time 0, timeScale 1, Random seeded, prefs reloaded.
		public static void Reset (int seed = 0)
		{
			foreach (GameObject go in objects) {
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			objects.Clear ();
			behaviours.Clear ();
			coroutines.Clear ();
			destroyQueue.Clear ();
			pendingLevel = null;
			inFrame = false;
			fixedTime = 0;
			Time.Reset ();
			Application.isLoadingLevel = false;
			Application.loadedLevelName = "";
			Random.Reset (seed);
			PlayerPrefs.Load ();
			Resources.Reset ();
			if (Resetting != null)
				Resetting ();
		}

		public static void Frame ()
		{
			if (FrameStarted != null)
				FrameStarted ();
			inFrame = true;
			try {
				Time.Advance ();
				foreach (MonoBehaviour b in behaviours.ToArray ())
					if (!b.started && b.awoken && Live (b)) {
						b.started = true;
						object routine = Call (b, "Start");
						if (routine is IEnumerator)
							b.StartCoroutine ((IEnumerator)routine);
					}
				fixedTime += Time.deltaTime;
				while (Time.fixedDeltaTime > 0f && fixedTime >= Time.fixedDeltaTime - 1e-6) {
					fixedTime -= Time.fixedDeltaTime;
					Time.inFixedStep = true;
					Each ("FixedUpdate");
					Physics.Step (Time.fixedDeltaTime);
					Time.inFixedStep = false;
				}
				Each ("Update");
				RunCoroutines ();
				Each ("LateUpdate");
				KeyValuePair<Object, double>[] queue = destroyQueue.ToArray ();
				destroyQueue.RemoveAll (p => p.Value <= Time.now + 1e-6);
				foreach (KeyValuePair<Object, double> p in queue)
					if (p.Value <= Time.now + 1e-6)
						DestroyNow (p.Key);
				if (pendingLevel != null)
					LoadLevelNow ();
			} finally {
				inFrame = false;
				Time.inFixedStep = false;
			}
		}

		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds * 50.0); i > 0; i--)
				Frame ();
		}

		// A placeholder for missing art: a Renderer and an Animation; Transform.Find answers any child.
		public static GameObject Blank (string name)
		{
			GameObject go = new GameObject (name);
			go.blank = true;
			go.AddComponent<Renderer> ();
			go.AddComponent<Animation> ();
			return go;
		}

		// The child a blank's Find asks for: a blank too, as a ragdoll part with a kinematic Rigidbody and a
		// Collider (off until the ragdoll is switched on).
		internal static Transform BlankPart (Transform parent, string name)
		{
			GameObject go = Blank (name);
			go.AddComponent<Rigidbody> ().isKinematic = true;
			go.AddComponent<Collider> ().enabled = false;
			go.transform.SetParent (parent, false);
			return go.transform;
		}

		static bool Live (MonoBehaviour b)
		{
			return !b.destroyed && b.enabledSelf && b.owner.activeInHierarchy;
		}

		static void Each (string callback)
		{
			foreach (MonoBehaviour b in behaviours.ToArray ())
				if (b.started && Live (b))
					Call (b, callback);
		}

		// Lifecycle and messages: methods found by name, public or not, in the script's class or its bases.
		static MethodInfo[] Methods (Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!methods.TryGetValue (type, out byName))
				methods[type] = byName = new Dictionary<string, MethodInfo[]> ();
			MethodInfo[] found;
			if (!byName.TryGetValue (name, out found)) {
				List<MethodInfo> list = new List<MethodInfo> ();
				for (Type t = type; t != typeof (MonoBehaviour) && t != null; t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters ().Length <= 1)
							list.Add (m);
				byName[name] = found = list.ToArray ();
			}
			return found;
		}

		internal static MethodInfo MessageMethod (Type type, string name, object value)
		{
			MethodInfo none = null, one = null;
			foreach (MethodInfo m in Methods (type, name)) {
				ParameterInfo[] p = m.GetParameters ();
				if (p.Length == 0 && none == null)
					none = m;
				else if (p.Length == 1 && one == null && (value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType (value)))
					one = m;
			}
			return value == null ? none ?? one : one ?? none;
		}

		internal static object Call (MonoBehaviour b, string callback)
		{
			foreach (MethodInfo m in Methods (b.GetType (), callback))
				if (m.GetParameters ().Length == 0)
					return Invoke (b, m, null);
			return null;
		}

		static object Invoke (object target, MethodInfo m, object[] args)
		{
			try {
				return m.Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
			} catch (Exception e) {
				OnException (e);
				return null;
			}
		}

		// SendMessage to one object's scripts, enabled or not; true if one had the method.
		internal static bool Deliver (GameObject go, string name, object value)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray ()) {
				MonoBehaviour b = c as MonoBehaviour;
				MethodInfo m = b == null ? null : MessageMethod (b.GetType (), name, value);
				if (m == null)
					continue;
				received = true;
				Invoke (b, m, m.GetParameters ().Length == 1 ? new object[] { value } : null);
			}
			return received;
		}

		internal static void Wake (MonoBehaviour b)
		{
			if (building)
				return;
			b.awoken = true;
			Call (b, "Awake");
			if (b.enabledSelf && !b.destroyed)
				Call (b, "OnEnable");
		}

		internal static void ActiveChanged (GameObject go, bool was)
		{
			if (was == go.activeInHierarchy)
				return;
			if (was)
				Deactivate (go);
			else
				Activate (go);
		}

		// The object just became active: Awake for scripts not yet awake, OnEnable for the enabled ones.
		internal static void Activate (GameObject go)
		{
			foreach (Component c in go.components.ToArray ()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.destroyed)
					continue;
				if (!b.awoken)
					Wake (b);
				else if (b.enabledSelf)
					Call (b, "OnEnable");
			}
			foreach (Transform child in go.transform.children.ToArray ())
				if (child.gameObject.activeInHierarchy)
					Activate (child.gameObject);
		}

		// The object just became inactive: OnDisable, and its coroutines stop.
		static void Deactivate (GameObject go)
		{
			foreach (Component c in go.components.ToArray ()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || !b.awoken)
					continue;
				if (b.enabledSelf)
					Call (b, "OnDisable");
				StopCoroutines (b, null);
			}
			foreach (Transform child in go.transform.children.ToArray ())
				if (child.gameObject.activeSelfField && !child.gameObject.prefab)
					Deactivate (child.gameObject);
		}

		internal static void QueueDestroy (Object obj, double time)
		{
			destroyQueue.Add (new KeyValuePair<Object, double> (obj, time));
		}

		static void DestroyNow (Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			Component c = obj as Component;
			if (go != null) {
				DestroyTree (go, go.activeInHierarchy);
				if (go.transform.parent != null)
					go.transform.parent.children.Remove (go.transform);
			} else if (c is Transform) {
				Log ("Error: Destroying the transform component is not allowed.");
			} else if (c != null) {
				if (c is MonoBehaviour)
					Unregister ((MonoBehaviour)c, c.owner.activeInHierarchy);
				c.owner.components.Remove (c);
				c.destroyed = true;
			} else {
				obj.destroyed = true;
			}
		}

		static void DestroyTree (GameObject go, bool active)
		{
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour)
					Unregister ((MonoBehaviour)c, active);
			foreach (Transform child in go.transform.children.ToArray ())
				DestroyTree (child.gameObject, active && child.gameObject.activeSelfField);
			foreach (Component c in go.components)
				c.destroyed = true;
			go.destroyed = true;
			objects.Remove (go);
		}

		static void Unregister (MonoBehaviour b, bool active)
		{
			if (active && b.awoken && b.enabledSelf)
				Call (b, "OnDisable");
			if (b.awoken)
				Call (b, "OnDestroy");
			StopCoroutines (b, null);
			behaviours.Remove (b);
		}

		// At the end of the frame that asked for it (at once outside a frame): what is not kept goes, the host builds the scene.
		internal static void LoadLevel (string name)
		{
			pendingLevel = name;
			if (!inFrame)
				LoadLevelNow ();
		}

		static void LoadLevelNow ()
		{
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray ())
				if (!go.destroyed && go.transform.parent == null && !go.prefab && !go.keepOnLoad)
					DestroyNow (go);
			Application.loadedLevelName = name;
			Time.levelStart = Time.now;
			// as in Unity, the new scene's scripts wake once all its objects exist (with the fields the host gave them)
			building = true;
			bool built;
			try {
				built = BuildScene != null && BuildScene (name);
			} finally {
				building = false;
			}
			if (!built)
				Log ("Error: Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			foreach (MonoBehaviour b in behaviours.ToArray ())
				if (!b.awoken && !b.destroyed && b.owner.activeInHierarchy)
					Wake (b);
			Application.isLoadingLevel = pendingLevel != null;
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner.owner.activeInHierarchy) {
				Log ("Error: Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine (owner, routine, name);
			coroutines.Add (co);
			Step (co);
			return co;
		}

		internal static void StopCoroutines (MonoBehaviour owner, string name)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == owner && (name == null || co.name == name))
					co.done = true;
		}

		static void Step (Coroutine co)
		{
			co.frame = Time.frameCount;
			co.waitFor = null;
			co.resumeAt = 0;
			bool more;
			try {
				more = co.routine.MoveNext ();
			} catch (Exception e) {
				co.done = true;
				OnException (e);
				return;
			}
			if (!more) {
				co.done = true;
				return;
			}
			object y = co.routine.Current;
			// Any other yielded value, such as a WaitForEndOfFrame, resumes on the next frame's
			// coroutine pass, whereas Unity resumes a WaitForEndOfFrame at the end of the same
			// frame.
			if (y is WaitForSeconds)
				co.resumeAt = Time.now + ((WaitForSeconds)y).seconds;
			else if (y is Coroutine)
				co.waitFor = (Coroutine)y;
			else if (y is IEnumerator)
				co.waitFor = StartCoroutine (co.owner, (IEnumerator)y, null);
		}

		static void RunCoroutines ()
		{
			foreach (Coroutine co in coroutines.ToArray ()) {
				if (co.done || co.frame == Time.frameCount || (co.waitFor != null && !co.waitFor.done) || Time.now + 1e-6 < co.resumeAt)
					continue;
				Step (co);
			}
			coroutines.RemoveAll (co => co.done);
		}
	}
}
