// Stand-in for the Unity engine (UnityEngine): MonoBehaviour (coroutines; the lifecycle calls come from EngineHost), Coroutine, WaitForSeconds.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Runs at once up to its first yield, then on with the frames (after Update).
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return EngineHost.StartCoroutine (this, routine, null);
		}

		// By method name; only these can be stopped with StopCoroutine.
		public Coroutine StartCoroutine (string methodName, object value = null)
		{
			MethodInfo m = EngineHost.MessageMethod (GetType (), methodName, value);
			if (m == null) {
				EngineHost.Log ("Error: Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine = (IEnumerator)m.Invoke (this, m.GetParameters ().Length == 1 ? new object[] { value } : null);
			return EngineHost.StartCoroutine (this, routine, methodName);
		}

		public void StopCoroutine (string methodName)
		{
			EngineHost.StopCoroutines (this, methodName);
		}
	}

	public class YieldInstruction
	{
	}

	// Waits that much game time (scaled by Time.timeScale).
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	// Yielded by another coroutine, it waits until this one ends.
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal bool done;
		internal Coroutine waitFor;
		internal double resumeAt;
		internal int frame;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine, string name)
		{
			this.owner = owner;
			this.routine = routine;
			this.name = name;
		}
	}
}
