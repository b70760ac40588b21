// Stand-in for the Unity engine (UnityEngine): GameObject (components, activity, messages, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool activeSelfField = true, blank, keepOnLoad;
		Transform t;

		// Not Unity's: marks a template (a Resources or inspector prefab). A template and its children stay out
		// of Find, Objects and the frame loop, get no Awake, survive LoadLevel; Instantiate gives live copies.
		// Set it before adding scripts to the template.
		public bool prefab;
		/// <summary>
		/// Any string can be stored here, while Unity rejects a tag that is not defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";
		/// <summary>
		/// Any int can be stored here, while Unity only accepts layers 0 to 31.
		/// </summary>
		public int layer;

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name)
		{
			this.name = name;
			t = new Transform ();
			Attach (t);
			EngineHost.objects.Add (this);
		}

		internal void Attach (Component c)
		{
			c.owner = this;
			components.Add (c);
			if (c is MonoBehaviour)
				EngineHost.behaviours.Add ((MonoBehaviour)c);
		}

		internal bool template {
			get { return prefab || (t.parent != null && t.parent.gameObject.template); }
		}

		public Transform transform { get { return t; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfField; } }

		public bool activeInHierarchy {
			get { return activeSelfField && !prefab && (t.parent == null || t.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelfField = value;
			EngineHost.ActiveChanged (this, was);
		}

		public void SetActiveRecursively (bool state)
		{
			foreach (Transform child in t.children.ToArray ())
				child.gameObject.SetActiveRecursively (state);
			SetActive (state);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter> (); } }

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components) {
				T found = c as T;
				if (found != null)
					return found;
			}
			return null;
		}

		// By the name of its class or of a base class.
		public Component GetComponent (string type)
		{
			foreach (Component c in components)
				for (Type ct = c.GetType (); ct != typeof (Component); ct = ct.BaseType)
					if (ct.Name == type)
						return c;
			return null;
		}

		public T[] GetComponents<T> () where T : Component
		{
			List<T> found = new List<T> ();
			foreach (Component c in components)
				if (c is T)
					found.Add ((T)c);
			return found.ToArray ();
		}

		// Awake at once (OnEnable too) if the object is active, else when it becomes active.
		public T AddComponent<T> () where T : Component
		{
			T c = (T)Activator.CreateInstance (typeof (T), true);
			Attach (c);
			MonoBehaviour script = c as MonoBehaviour;
			if (script != null && activeInHierarchy)
				EngineHost.Wake (script);
			return c;
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = activeInHierarchy && EngineHost.Deliver (this, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				EngineHost.Log ("Error: SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			SendMessage (methodName, null, options);
		}

		public void BroadcastMessage (string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Broadcast (methodName, parameter) && options == SendMessageOptions.RequireReceiver)
				EngineHost.Log ("Error: BroadcastMessage " + methodName + " has no receiver!");
		}

		bool Broadcast (string methodName, object parameter)
		{
			if (!activeInHierarchy)
				return false;
			bool received = EngineHost.Deliver (this, methodName, parameter);
			foreach (Transform child in t.children.ToArray ())
				received |= child.gameObject.Broadcast (methodName, parameter);
			return received;
		}

		// By name or by path ("a/b/c"; "/a/..." from a root), among active objects.
		public static GameObject Find (string name)
		{
			string[] path = name.Split ('/');
			foreach (GameObject go in EngineHost.objects)
				if (go.activeInHierarchy && Matches (go.transform, path, path.Length - 1))
					return go;
			return null;
		}

		static bool Matches (Transform t, string[] path, int i)
		{
			if (i < 0)
				return true;
			if (i == 0 && path[0] == "")
				return (object)t == null;
			return (object)t != null && t.name == path[i] && Matches (t.parent, path, i - 1);
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			List<GameObject> found = new List<GameObject> ();
			foreach (GameObject go in EngineHost.objects)
				if (go.activeInHierarchy && go.tag == tag)
					found.Add (go);
			return found.ToArray ();
		}
	}
}
