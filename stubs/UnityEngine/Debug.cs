// Stand-in for the Unity engine (UnityEngine): Debug, printed through EngineHost.Log.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log (object message)
		{
			EngineHost.Log (message == null ? "Null" : message.ToString ());
		}

		public static void LogWarning (object message)
		{
			EngineHost.Log ("Warning: " + message);
		}

		public static void LogError (object message)
		{
			EngineHost.Log ("Error: " + message);
		}
	}
}
