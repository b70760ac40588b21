// The host's prefabs for a round: the Resources prefabs the round loads by path (the player, the eight robots,
// the ability objects) and the ball, smoke and powerup prefabs of the Environment1 scene's inspector fields.
using System.Reflection;
using UnityEngine;

public static partial class Prefabs
{
	static Object Round (string path)
	{
		switch (path) {
		case "Player Controller":
			return PlayerController ();
		case "Reflect":
			GameObject wall = Template ("Reflect");
			wall.AddComponent<SphereCollider> ().isTrigger = true;
			wall.AddComponent<Renderer> ();
			wall.AddComponent<Animation> ();
			Scenes.Make ("Visual", wall).AddComponent<MeshFilter> ();
			wall.AddComponent<ReflectEffect> ();
			return wall;
		case "Homing Beacon":
			GameObject beacon = Template ("Homing Beacon");
			beacon.AddComponent<Renderer> ();
			beacon.AddComponent<HomingBeaconObject> ();
			return beacon;
		case "EMP":
			GameObject emp = Template ("EMP");
			emp.AddComponent<Renderer> ();
			emp.AddComponent<EMPAnimation> ();
			return emp;
		}
		if (path.StartsWith ("Robots/Robot "))
			return Robot (int.Parse (path.Substring ("Robots/Robot ".Length)));
		return null;
	}

	// A prefab template: marked before its scripts are added, so they wake only in the copies.
	public static GameObject Template (string name)
	{
		GameObject go = new GameObject (name);
		go.prefab = true;
		return go;
	}

	// The player's body (a capsule standing on the floor), its aim indicator and its scripts, linked as in the prefab.
	static GameObject PlayerController ()
	{
		GameObject player = Template ("Player Controller");
		player.tag = "Player";
		player.AddComponent<CapsuleCollider> ().center = new Vector3 (0, 1, 0);
		player.AddComponent<Rigidbody> ();
		GameObject lob = Scenes.Make ("LobTargetDestination", Scenes.Make ("Visuals", player), new Vector3 (0, 0.5f, 25));
		lob.AddComponent<MeshFilter> ();
		lob.AddComponent<LineRenderer> ().enabled = false;
		GameObject indicator = Scenes.Make ("Player Target Indicator", Scenes.Make ("TargetIndicatorHolder", lob));
		indicator.AddComponent<MeshFilter> ();
		indicator.AddComponent<Renderer> ();
		indicator.AddComponent<Animation> ();
		Player p = player.AddComponent<Player> ();
		p.charInputController = player.AddComponent<CharacterInputController> ();
		p.playerUI = player.AddComponent<PlayerUI> ();
		p.targeting = player.AddComponent<Targeting> ();
		player.AddComponent<Respawn> ();
		player.AddComponent<CharacterControllerPhysics> ();
		return player;
	}

	// A blank model with its animation driver and ragdoll; the ragdoll's parts are the model's parts of those names.
	static GameObject Robot (int n)
	{
		GameObject robot = EngineHost.Blank ("Robot " + n);
		robot.prefab = true;
		robot.AddComponent<AnimationController> ();
		RobotRagdoll ragdoll = n == 1 ? robot.AddComponent<Robot1Ragdoll> () : n == 2 ? robot.AddComponent<Robot2Ragdoll> () :
			n == 3 ? robot.AddComponent<Robot3Ragdoll> () : n == 4 ? robot.AddComponent<Robot4Ragdoll> () :
			n == 5 ? robot.AddComponent<Robot5Ragdoll> () : n == 6 ? robot.AddComponent<Robot6Ragdoll> () :
			n == 7 ? robot.AddComponent<Robot7Ragdoll> () : robot.AddComponent<Robot8Ragdoll> ();
		foreach (FieldInfo part in ragdoll.GetType ().GetFields ())
			part.SetValue (ragdoll, robot.transform.Find (part.Name).gameObject);
		ragdoll.GetRightHandSpot ().transform.position = new Vector3 (0.4f, 1.2f, 0.4f);
		return robot;
	}

	// A ball lying on the floor: a trigger for being found, a solid body (childObject) for hits and pickups.
	public static GameObject Ball (string name)
	{
		GameObject ball = Template (name);
		ball.tag = "Dodgeball";
		ball.AddComponent<Rigidbody> ().mass = 0.1f;
		ball.AddComponent<SphereCollider> ().isTrigger = true;
		ball.AddComponent<Renderer> ();
		GameObject body = Scenes.Make ("childObject", ball);
		body.AddComponent<SphereCollider> ().radius = 0.3f;
		ball.AddComponent<Dodgeball> ().childObject = body;
		if (name == "Deathball")
			ball.AddComponent<Deathball> ();
		return ball;
	}

	public static GameObject Smoke ()
	{
		GameObject smoke = Template ("Dodgeball Smoke");
		smoke.AddComponent<ParticleEmitter> ().emit = false;
		smoke.AddComponent<SpawnDodgeballSmoke> ();
		return smoke;
	}

	// A powerup falls to the floor and is picked up on touch; its halos sit under "AnimationCenter".
	public static GameObject Powerup<T> (string name) where T : Powerup
	{
		GameObject powerup = Template (name);
		powerup.tag = "Powerup";
		powerup.layer = LayerMask.NameToLayer ("Powerups");
		powerup.AddComponent<Rigidbody> ();
		powerup.AddComponent<SphereCollider> ();
		powerup.AddComponent<Renderer> ();
		GameObject center = Scenes.Make ("AnimationCenter", powerup);
		Scenes.Make ("CenterHalo", center).AddComponent<Halo> ();
		Scenes.Make ("CenterLight", center).AddComponent<Halo> ();
		powerup.AddComponent<T> ();
		return powerup;
	}
}
