// Stand-in for the Unity engine (UnityEngine): Application (level loading through the host, Quit).
namespace UnityEngine
{
	public static class Application
	{
		public static bool isLoadingLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		// The level is loaded at the end of the frame (EngineHost.BuildScene builds it).
		public static void LoadLevel (string name)
		{
			isLoadingLevel = true;
			EngineHost.LoadLevel (name);
		}

		// There is nothing to quit here: it is only logged.
		public static void Quit ()
		{
			EngineHost.Log ("Application.Quit");
		}
	}
}
