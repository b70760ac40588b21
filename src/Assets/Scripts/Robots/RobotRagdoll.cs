/*
 * Base class whose virtual ragdoll hooks do nothing and whose lookups return null, so robots
 * without a ragdoll answer the same calls.
 */
using UnityEngine;

public class RobotRagdoll : MonoBehaviour {

	public virtual void ApplyDeathForce(Vector3 point, float magnitude) {}

	public virtual void DisconnectRagdoll() {}
	
	public virtual void ConnectRagdoll() {}

	public virtual void EnableRagdoll() {}
	
	public virtual void DisableRagdoll() {}

	public virtual GameObject GetRightHandSpot() {
		return null;
	}

	public virtual GameObject GetEffectsObject() {
		return null;
	}
}
