//RewireObject.cs: A rewire on a player. While it lasts, the player's movement speed is negative, so every direction is turned around.
using UnityEngine;

public class RewireObject : MonoBehaviour {
	private float duration;

	public void Init(float duration) {
		this.duration = duration;
		// Multiplier -1 reverses movement. The speed modifier carries its own duration.
		GetComponent<Player>().RegisterMoveSpeedModifier(-1f, duration, null, true);
		GetComponent<PlayerUI>().SetStatus_Rewire(true);
	}

	void Update() {
		if ((duration -= Time.deltaTime) <= 0) {
			End();
		}
	}

	//Purge removes the reversed speed, Retain stretches it: the rewire follows.
	void PurgeThrow() {
		End();
	}

	void RetainThrow(float multiplier) {
		duration *= multiplier;
	}

	void AliveState(bool alive) {
		if (!alive) End();
	}

	void End() {
		GetComponent<PlayerUI>().SetStatus_Rewire(false);
		// Only this component is removed, so the player can be rewired again.
		Destroy(this);
	}
}
