// Stand-in for the Unity engine (UnityEngine): Debug, printed through EngineHost.Log.
namespace UnityEngine
{
	public static class Debug
	{
		public static void LogError (object message)
		{
			EngineHost.Log ("Error: " + message);
		}
	}
}
