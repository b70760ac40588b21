// Stand-in for the Unity engine (UnityEngine): Component (its GameObject's shortcuts and messages), Behaviour (enabled), SendMessageOptions, Halo.
namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }

		public string tag {
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public override string name {
			get { return owner.name; }
			set { owner.name = value; }
		}

		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Collider collider { get { return owner.collider; } }
		public Renderer renderer { get { return owner.renderer; } }
		public AudioSource audio { get { return owner.audio; } }
		public Animation animation { get { return owner.animation; } }
		public ParticleEmitter particleEmitter { get { return owner.particleEmitter; } }

		public T GetComponent<T> () where T : Component
		{
			return owner.GetComponent<T> ();
		}

		public Component GetComponent (string type)
		{
			return owner.GetComponent (type);
		}

		public T[] GetComponents<T> () where T : Component
		{
			return owner.GetComponents<T> ();
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			owner.SendMessage (methodName, value, options);
		}

		public void BroadcastMessage (string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			owner.BroadcastMessage (methodName, parameter, options);
		}

		public void BroadcastMessage (string methodName, SendMessageOptions options)
		{
			owner.BroadcastMessage (methodName, null, options);
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledSelf = true;

		// A script's OnEnable/OnDisable run when this changes on an active object.
		public bool enabled {
			get { return enabledSelf; }
			set {
				if (value == enabledSelf)
					return;
				enabledSelf = value;
				MonoBehaviour script = this as MonoBehaviour;
				if (script != null && script.awoken && owner.activeInHierarchy)
					EngineHost.Call (script, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	// The glow the powerups switch off by name: GetComponent ("Halo").
	public sealed class Halo : Behaviour
	{
	}
}
