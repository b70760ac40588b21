// The host's Environment1 scene (a round): the objects the round's code finds by name or static instance, with the
// components it gets from them. The court is 30 x 30 around the origin; red (team 0) plays on the -x side.
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	static void Environment1 ()
	{
		Make ("Main Camera", null, new Vector3 (0, 30, -20)).AddComponent<Camera> ();
		Make ("UICamera").AddComponent<Camera> ();
		GameObject sounds = Make ("Sound Sourcer");
		sounds.AddComponent<AudioSource> ();
		Clips (sounds.AddComponent<SoundSourcer> ());
		ParticlesHub ();

		GameObject director = Make ("AI Director");
		Make ("Team0Home", director, new Vector3 (-9, 0, 0)).transform.localScale = new Vector3 (10, 1, 22);
		Make ("Team1Home", director, new Vector3 (9, 0, 0)).transform.localScale = new Vector3 (10, 1, 22);
		director.AddComponent<AIDirector> ();
		Make ("Team0Barrier", null, new Vector3 (2, 0, 0));
		Make ("Team1Barrier", null, new Vector3 (-2, 0, 0));

		GameObject spawns = Make ("Initial Ball Spawn Locations");
		for (int i = 0; i < 6; i++)
			Make ("Spawn " + i, spawns, new Vector3 (0, 0.5f, 10 - 4 * i));
		DodgeballSpawner spawner = Make ("DodgeballSpawner").AddComponent<DodgeballSpawner> ();
		spawner.dodgeballPrefab = Prefabs.Ball ("Dodgeball");
		spawner.frostballPrefab = Prefabs.Ball ("Frostball");
		spawner.deathballPrefab = Prefabs.Ball ("Deathball");
		spawner.smokePrefab = Prefabs.Smoke ();
		PowerupSpawner powerups = Make ("Powerup Spawner").AddComponent<PowerupSpawner> ();
		powerups.damageDealtPowerup = Prefabs.Powerup<DamageDealtPowerup> ("Damage Dealt Powerup");
		powerups.damageTakenPowerup = Prefabs.Powerup<DamageTakenPowerup> ("Damage Taken Powerup");
		powerups.throwSpeedPowerup = Prefabs.Powerup<ThrowSpeedPowerup> ("Throw Speed Powerup");
		powerups.moveSpeedPowerup = Prefabs.Powerup<MoveSpeedPowerup> ("Move Speed Powerup");

		GameObject environments = Make ("Environments");
		Make ("Environment 1", environments).SetActive (false);
		Make ("Environment 2", environments).SetActive (false);
		Zone ("Red Team Zone", environments, -7, 0);
		Zone ("Blue Team Zone", environments, 7, 4);
		environments.AddComponent<WhichMap> ();

		GameObject cursorBall = EngineHost.Blank ("Dodgeball");
		cursorBall.prefab = true;
		Make ("Game Menu UI").AddComponent<GameMenuUI> ().dodgeballPrefab = cursorBall;
		Make ("Start Game Clock").AddComponent<StartGameClockUI> ();
		Board ();
	}

	// A new object under parent (none: a root) at that local position.
	public static GameObject Make (string name, GameObject parent = null, Vector3 position = default (Vector3))
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = position;
		return go;
	}

	// Every AudioClip field of a sound script gets a clip of that name (nothing is heard here).
	public static void Clips (MonoBehaviour sounds)
	{
		foreach (FieldInfo field in sounds.GetType ().GetFields ())
			if (field.FieldType == typeof (AudioClip))
				field.SetValue (sounds, new AudioClip { name = field.Name });
	}

	// The emitters the particle handlers of a scene draw from.
	public static void ParticlesHub ()
	{
		GameObject hub = Make ("Particles Hub");
		foreach (string emitter in new string[] { "SparkleParticles", "FrostParticles", "DeathParticles", "RedFlameParticles", "BlueFlameParticles" })
			Make (emitter, hub).AddComponent<ParticleEmitter> ();
		hub.AddComponent<ParticlesHub> ();
	}

	// A team's zone (shown in ZONES rounds): one marker per player of the team, which listens for that player.
	static void Zone (string name, GameObject parent, float x, int firstID)
	{
		GameObject zone = Make (name, parent, new Vector3 (x, 0, 0));
		GameObject markers = Make ("Markers", zone);
		for (int id = firstID; id < firstID + 4; id++) {
			GameObject marker = Make ("ID " + id, markers);
			marker.transform.localScale = new Vector3 (1, 5, 1);
			marker.AddComponent<Renderer> ();
			marker.AddComponent<Animation> ();
			marker.AddComponent<PlayerZoneListener> ();
		}
		zone.SetActive (false);
	}

	// The end-of-match board: its camera and the texts GameStats paints on it.
	static void Board ()
	{
		GameObject board = Make ("Board", null, new Vector3 (0, 200, 0));
		GameObject camera = Make ("Board Camera", board, new Vector3 (0, 0, -10));
		camera.AddComponent<Camera> ();
		string[] texts = { "Winning Team V", "Red Team Score", "Blue Team Score", "Return" };
		string[] stats = { "Most Points", "Most Kills", "Most Deaths", "Most Balls Thrown", "Most Abilities Used", "Most Powerups" };
		for (int i = 0; i < stats.Length; i++) {
			Text (stats[i] + " P", board, new Vector3 (-4, 5 - i, 0));
			Text (stats[i] + " V", board, new Vector3 (4, 5 - i, 0));
		}
		for (int i = 0; i < texts.Length; i++)
			Text (texts[i], board, new Vector3 (0, -2 - i, 0));
		board.AddComponent<Board> ().boardCamera = camera;
	}

	public static GameObject Text (string name, GameObject parent, Vector3 position)
	{
		GameObject text = Make (name, parent, position);
		text.AddComponent<TextMesh> ();
		text.AddComponent<Renderer> ();
		return text;
	}
}
