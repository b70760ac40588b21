// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept in a key=value file (EngineHost.PrefsPath) so settings survive a restart.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		public static float GetFloat (string key, float defaultValue = 0f)
		{
			string s;
			float f;
			if (values == null)
				Load ();
			return values.TryGetValue (key, out s) && float.TryParse (s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : defaultValue;
		}

		public static void SetFloat (string key, float value)
		{
			if (values == null)
				Load ();
			values[key] = value.ToString ("R", CultureInfo.InvariantCulture);
			if (EngineHost.PrefsPath == null)
				return;
			// The file is rewritten on every set here, while Unity writes prefs to disk on quit or
			// on PlayerPrefs.Save.
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> pair in values)
				lines.Add (pair.Key + "=" + pair.Value);
			File.WriteAllLines (EngineHost.PrefsPath, lines);
		}

		internal static void Load ()
		{
			values = new Dictionary<string, string> ();
			if (EngineHost.PrefsPath == null || !File.Exists (EngineHost.PrefsPath))
				return;
			foreach (string line in File.ReadAllLines (EngineHost.PrefsPath)) {
				int eq = line.IndexOf ('=');
				if (eq > 0)
					values[line.Substring (0, eq)] = line.Substring (eq + 1);
			}
		}
	}
}
