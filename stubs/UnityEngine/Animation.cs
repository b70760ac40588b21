// Stand-in for the Unity engine (UnityEngine): legacy Animation and Mecanim Animator as plain data (clip names, play state; nothing moves).
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public float time;
		public bool enabled;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip = new AnimationClip { name = "Take 001" };
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		public AnimationState this[string name] {
			get {
				AnimationState s;
				if (!states.TryGetValue (name, out s))
					states[name] = s = new AnimationState ();
				return s;
			}
		}

		public bool isPlaying {
			get {
				foreach (AnimationState s in states.Values)
					if (s.enabled)
						return true;
				return false;
			}
		}

		public bool Play ()
		{
			return clip != null && Play (clip.name);
		}

		public bool Play (string animation)
		{
			foreach (AnimationState s in states.Values)
				s.enabled = false;
			AnimationState state = this[animation];
			state.enabled = true;
			return true;
		}

		public void Stop ()
		{
			foreach (AnimationState s in states.Values) {
				s.enabled = false;
				s.time = 0f;
			}
		}

		/// <summary>
		/// Ignores targetWeight and fadeLength and only enables the state; Unity fades the state's
		/// weight toward targetWeight over fadeLength seconds.
		/// </summary>
		public void Blend (string animation, float targetWeight, float fadeLength)
		{
			AnimationState state = this[animation];
			state.enabled = true;
		}
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;

		/// <summary>
		/// Stores nothing, unlike Unity's Animator, which keeps the parameter value.
		/// </summary>
		public void SetFloat (string name, float value)
		{
		}
	}
}
