// Stand-in for the Unity engine (UnityEngine): Resources.Load, answered by the host or with a blank placeholder.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static Dictionary<string, Object> loaded = new Dictionary<string, Object> ();

		// The same asset for the same path; a GameObject is a template (GameObject.prefab) the game Instantiates.
		public static Object Load (string path)
		{
			Object asset;
			if (loaded.TryGetValue (path, out asset) && asset)
				return asset;
			asset = EngineHost.LoadResource == null ? null : EngineHost.LoadResource (path);
			if (asset == null)
				asset = EngineHost.Blank (path.Substring (path.LastIndexOf ('/') + 1));
			if (asset is GameObject)
				((GameObject)asset).prefab = true;
			return loaded[path] = asset;
		}

		internal static void Reset ()
		{
			loaded.Clear ();
		}
	}
}
