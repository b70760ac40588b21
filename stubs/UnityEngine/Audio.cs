// Stand-in for the Unity engine (UnityEngine): audio clips and sources as plain data (nothing is heard).
namespace UnityEngine
{
	public enum AudioRolloffMode
	{
		Logarithmic,
		Linear
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f, volume = 1f;
		public float dopplerLevel = 1f, minDistance = 1f, maxDistance = 500f;
		public AudioRolloffMode rolloffMode = AudioRolloffMode.Logarithmic;

		public void Play ()
		{
		}

		public void Play (ulong delay)
		{
		}

		public void Pause ()
		{
		}

		public void PlayOneShot (AudioClip clip)
		{
		}

		// as Unity: a temporary "One shot audio" object that plays the clip there and is destroyed after it
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			GameObject go = new GameObject ("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource> ();
			source.clip = clip;
			source.Play ();
			Object.Destroy (go, clip.length);
		}
	}
}
