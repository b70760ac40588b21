// The host's Upgrades scene (between rounds): "UI" with UpgradesUI and its input, the menu sound sourcer, the UI
// camera and particle emitters; UpgradesUI's inspector prefabs and materials are plain placeholders.
using UnityEngine;

public static partial class Scenes
{
	static void Upgrades ()
	{
		Make ("UICamera").AddComponent<Camera> ();
		MenuSounds (UISoundSourcer.WhichUI.UPGRADES_UI);
		ParticlesHub ();
		GameObject ui = Make ("UI");
		UpgradesUI upgrades = ui.AddComponent<UpgradesUI> ();
		upgrades.redDodgeballMaterial_Transparent = new Material ();
		upgrades.greenDodgeballMaterial_Transparent = new Material ();
		upgrades.purpleDodgeballMaterial_Transparent = new Material ();
		upgrades.blueDodgeballMaterial_Transparent = new Material ();
		upgrades.dodgeballPrefab = EngineHost.Blank ("Dodgeball");
		upgrades.dodgeballPrefab.prefab = true;
		upgrades.dodgeballPrefab.AddComponent<ParticleHandler> ();
		upgrades.dodgeballBackgroundTexturePrefab = BackgroundPrefab ();
		ui.AddComponent<MainMenuInput> ().whichUI = MainMenuInput.WhichUI.UPGRADES_UI;
	}

	// "Sound Sourcer": the menus' music and clicks, with its second source for the pitched clips.
	public static GameObject MenuSounds (UISoundSourcer.WhichUI which)
	{
		GameObject sounds = Make ("Sound Sourcer");
		sounds.AddComponent<AudioSource> ();
		Make ("PositivePitchSoundSourcer", sounds).AddComponent<AudioSource> ();
		UISoundSourcer sourcer = sounds.AddComponent<UISoundSourcer> ();
		sourcer.whichUI = which;
		Clips (sourcer);
		return sounds;
	}

	// The menus' background (MainMenuUI and UpgradesUI instantiate it; GameStats clones it into the blanket that
	// covers each load), with the "Loading Text" the blanket shows.
	public static GameObject BackgroundPrefab ()
	{
		GameObject background = Prefabs.Template ("Dodgeball Background Texture");
		background.AddComponent<MeshFilter> ();
		background.AddComponent<Renderer> ();
		Text ("Loading Text", background, Vector3.zero).AddComponent<LoadingTextScript> ();
		return background;
	}
}
