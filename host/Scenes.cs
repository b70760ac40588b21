// The host's scenes: the objects of each scene that the game's code finds by name, with the components it gets from them.
using UnityEngine;

public static partial class Scenes
{
	public static bool Build (string name)
	{
		switch (name) {
		case "MainMenu":
			MainMenu ();
			return true;
		case "Environment1":
			Environment1 ();
			return true;
		case "Upgrades":
			Upgrades ();
			return true;
		}
		return false;
	}
}
