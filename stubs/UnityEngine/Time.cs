// Stand-in for the Unity engine (UnityEngine): Time, advanced by EngineHost.Frame (50 frames a second).
namespace UnityEngine
{
	public static class Time
	{
		internal static double now, realNow, levelStart;
		internal static bool inFixedStep;
		static float delta;

		public static float time { get { return (float)now; } }
		// Inside FixedUpdate it is the fixed step, as in Unity.
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : delta; } }
		public static float fixedDeltaTime { get; set; }
		public static float timeScale { get; set; }
		public static float realtimeSinceStartup { get { return (float)realNow; } }
		public static float timeSinceLevelLoad { get { return (float)(now - levelStart); } }
		public static int frameCount { get; private set; }

		static Time ()
		{
			Reset ();
		}

		internal static void Advance ()
		{
			frameCount++;
			delta = 0.02f * timeScale;
			now += delta;
			realNow += 0.02;
		}

		internal static void Reset ()
		{
			now = realNow = levelStart = 0;
			delta = 0f;
			frameCount = 0;
			fixedDeltaTime = 0.02f;
			timeScale = 1f;
		}
	}
}
