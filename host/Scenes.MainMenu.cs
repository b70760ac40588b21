// The host's MainMenu scene: "UI" with MainMenuUI and its input, the two toolkits, the cameras, the menu sounds, the
// How-to-Play icons and pictures, the advanced-options pictures, the eight robots and the OUYA store object. MainMenuUI
// instantiates the background prefab as "Dodgeball Background Texture"; its "Loading Text" child goes into the round
// in the blanket that GameStats clones from it.
using UnityEngine;

public static partial class Scenes
{
	static void MainMenu ()
	{
		Make ("UICamera").AddComponent<Camera> ();
		Make ("Player Layer Camera").AddComponent<Camera> ();
		MenuSounds (UISoundSourcer.WhichUI.MAIN_MENUI_UI);
		ParticlesHub ();
		foreach (string ball in new string[] { "Dodgeball", "Frostball", "Deathball" })
			EngineHost.Blank (ball).AddComponent<ParticleHandler> ();
		foreach (string picture in new string[] { "Damage Dealt Powerup", "Damage Taken Powerup", "Throw Speed Powerup", "Move Speed Powerup",
			"Game Preview 1", "The Controls", "Left Advanced Options Controls", "Right Advanced Options Controls" })
			EngineHost.Blank (picture);
		for (int i = 1; i <= 8; i++)
			EngineHost.Blank ("Robot " + i);
		Make ("OuyaGameObject").AddComponent<OuyaGameObject> ().Purchasables = new string[] { "dodgebrawl_2", "dodgebrawl_5", "dodgebrawl_10", "dodgebrawl_20" };

		GameObject ui = Make ("UI");
		Make ("UIToolkit", ui).AddComponent<UIToolkit> ();
		Make ("UIToolkitAlpha", ui).AddComponent<UIToolkit> ();
		MainMenuUI menu = ui.AddComponent<MainMenuUI> ();
		menu.redDodgeballMaterial = new Material ();
		menu.greenDodgeballMaterial = new Material ();
		menu.purpleDodgeballMaterial = new Material ();
		menu.blueDodgeballMaterial = new Material ();
		menu.dodgeballPrefab = EngineHost.Blank ("Dodgeball");
		menu.dodgeballPrefab.prefab = true;
		menu.dodgeballPrefab.AddComponent<ParticleHandler> ();
		menu.dodgeballBackgroundTexturePrefab = BackgroundPrefab ();
		ui.AddComponent<MainMenuInput> ().whichUI = MainMenuInput.WhichUI.MAIN_MENUI_UI;
	}
}
