// The host: does Unity's part for the game. It builds each scene's objects and the Resources prefabs,
// runs the frame loop, feeds the OUYA controllers from an input script and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host
{
	// Starts the game as the console does: a fresh engine, then the MainMenu scene.
	public static void Boot (int seed = 0)
	{
		EngineHost.BuildScene = Scenes.Build;
		EngineHost.LoadResource = Prefabs.Load;
		EngineHost.Reset (seed);
		Application.LoadLevel ("MainMenu");
		EngineHost.Frame ();
	}

	public static void RunScript (TextReader script)
	{
		string line;
		while ((line = script.ReadLine ()) != null)
			Command (line);
	}

	// One script line: press P NAME | hold P NAME VALUE SECONDS | set P NAME VALUE | wait SECONDS | screen; '#' starts a comment.
	public static void Command (string line)
	{
		int hash = line.IndexOf ('#');
		string[] w = (hash >= 0 ? line.Substring (0, hash) : line).Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		switch (w[0]) {
		case "press":
			Press (int.Parse (w[1]), Key (w[2]));
			break;
		case "hold":
			Hold (int.Parse (w[1]), Key (w[2]), Number (w[3]), Number (w[4]));
			break;
		case "set":
			OuyaExampleCommon.SetInput ((OuyaSDK.OuyaPlayer)int.Parse (w[1]), Key (w[2]), Number (w[3]));
			break;
		case "wait":
			EngineHost.Run (Number (w[1]));
			break;
		case "screen":
			Console.Write (Screen ());
			break;
		default:
			throw new FormatException ("unknown script line: " + line);
		}
	}

	public static void Press (int player, OuyaSDK.KeyEnum key)
	{
		OuyaExampleCommon.SetInput ((OuyaSDK.OuyaPlayer)player, key, 1);
		EngineHost.Frame ();
		OuyaExampleCommon.SetInput ((OuyaSDK.OuyaPlayer)player, key, 0);
	}

	public static void Hold (int player, OuyaSDK.KeyEnum key, float value, float seconds)
	{
		OuyaExampleCommon.SetInput ((OuyaSDK.OuyaPlayer)player, key, value);
		EngineHost.Run (seconds);
		OuyaExampleCommon.SetInput ((OuyaSDK.OuyaPlayer)player, key, 0);
	}

	// The visible texts: UIToolkit texts centred on the 1280x720 screen and active, non-empty TextMeshes.
	public static string Screen ()
	{
		List<string> lines = new List<string> ();
		foreach (UITextInstance t in UIText.visibleTexts)
			if (t.position.x + t.width / 2 >= 0 && t.position.x + t.width / 2 < 1280 && t.position.y - t.height / 2 <= 0 && t.position.y - t.height / 2 > -720)
				lines.Add (string.Format (CultureInfo.InvariantCulture, "{0,7:0} {1,7:0}  {2}", t.position.x, t.position.y, t.text));
		foreach (GameObject go in EngineHost.Objects)
			if (go.activeInHierarchy && go.GetComponent<TextMesh> () != null && go.renderer != null && go.renderer.enabled && go.GetComponent<TextMesh> ().text != "")
				lines.Add (string.Format (CultureInfo.InvariantCulture, "{0,7:0} {1,7:0}  {2}  [{3}]", go.transform.position.x, go.transform.position.y, go.GetComponent<TextMesh> ().text, go.name));
		return string.Join ("", lines.Select (l => l.Replace ("\n", " / ") + "\n")) + "--\n";
	}

	static OuyaSDK.KeyEnum Key (string name)
	{
		return (OuyaSDK.KeyEnum)Enum.Parse (typeof (OuyaSDK.KeyEnum), name);
	}

	static float Number (string s)
	{
		return float.Parse (s, CultureInfo.InvariantCulture);
	}
}
