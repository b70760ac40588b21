/*
 * Drives a twenty-part ragdoll through the hooks declared by RobotRagdoll. ConnectRagdoll rebuilds
 * the part tree under this object with fixed local poses, and DisconnectRagdoll unparents every
 * part so each one moves on its own in world space. EnableRagdoll hands the parts to physics with
 * solid colliders, while DisableRagdoll makes them kinematic with colliders off. ApplyDeathForce
 * pushes all parts away from a point, and the two lookups find child objects by name path, so they
 * depend on the connected hierarchy.
 */
using UnityEngine;

public class Robot8Ragdoll : RobotRagdoll {

	/// <summary>
	/// Every part below must be assigned and must carry both a Rigidbody and a Collider, since each
	/// method reaches rigidbody and collider on all twenty with no checks.
	/// </summary>
	public GameObject ragdollBase;
	public GameObject ragdollUpperLeg1;
	public GameObject ragdollUpperLeg2;
	public GameObject ragdollUpperLeg3;
	public GameObject ragdollUpperLeg4;
	public GameObject ragdollLowerLeg1;
	public GameObject ragdollLowerLeg2;
	public GameObject ragdollLowerLeg3;
	public GameObject ragdollLowerLeg4;
	public GameObject ragdollBar1;
	public GameObject ragdollBar2;
	public GameObject ragdollBar3;
	public GameObject ragdollBar4;
	public GameObject ragdollUpperBase;
	public GameObject ragdollLeftShoulder;
	public GameObject ragdollRightShoulder;
	public GameObject ragdollLeftArm;
	public GameObject ragdollRightArm;
	public GameObject ragdollNeck;
	public GameObject ragdollHead;

	/// <summary>
	/// Gives each of the twenty parts one explosion push with force magnitude times 20 (magnitude 5
	/// gives 100), centred on point with radius 3. The push weakens with distance, and parts
	/// farther than 3 units get none. Kinematic bodies ignore added force, so this only moves parts
	/// after EnableRagdoll has cleared isKinematic.
	/// </summary>
	public override void ApplyDeathForce(Vector3 point, float magnitude) {
		ragdollBase.rigidbody.AddExplosionForce(magnitude * 20, point, 3);
		ragdollUpperLeg1.rigidbody.AddExplosionForce(magnitude * 20, point, 3);
		ragdollUpperLeg2.rigidbody.AddExplosionForce(magnitude * 20, point, 3);
		ragdollUpperLeg3.rigidbody.AddExplosionForce(magnitude * 20, point, 3);
		ragdollUpperLeg4.rigidbody.AddExplosionForce(magnitude * 20, point, 3);
		ragdollLowerLeg1.rigidbody.AddExplosionForce(magnitude * 20, point, 3);
		ragdollLowerLeg2.rigidbody.AddExplosionForce(magnitude * 20, point, 3);
		ragdollLowerLeg3.rigidbody.AddExplosionForce(magnitude * 20, point, 3);
		ragdollLowerLeg4.rigidbody.AddExplosionForce(magnitude * 20, point, 3);
		ragdollBar1.rigidbody.AddExplosionForce(magnitude * 20, point, 3);
		ragdollBar2.rigidbody.AddExplosionForce(magnitude * 20, point, 3);
		ragdollBar3.rigidbody.AddExplosionForce(magnitude * 20, point, 3);
		ragdollBar4.rigidbody.AddExplosionForce(magnitude * 20, point, 3);
		ragdollUpperBase.rigidbody.AddExplosionForce(magnitude * 20, point, 3);
		ragdollLeftShoulder.rigidbody.AddExplosionForce(magnitude * 20, point, 3);
		ragdollRightShoulder.rigidbody.AddExplosionForce(magnitude * 20, point, 3);
		ragdollLeftArm.rigidbody.AddExplosionForce(magnitude * 20, point, 3);
		ragdollRightArm.rigidbody.AddExplosionForce(magnitude * 20, point, 3);
		ragdollNeck.rigidbody.AddExplosionForce(magnitude * 20, point, 3);
		ragdollHead.rigidbody.AddExplosionForce(magnitude * 20, point, 3);
	}

	/// <summary>
	/// Clears the parent of every part; Unity keeps each part at its current world pose, but it no
	/// longer follows this object or the other parts. Lookups that walk from this object down
	/// through these parts stop reaching them until ConnectRagdoll runs again.
	/// </summary>
	public override void DisconnectRagdoll() {

		ragdollBase.transform.parent = null;
		ragdollUpperLeg1.transform.parent = null;
		ragdollUpperLeg2.transform.parent = null;
		ragdollUpperLeg3.transform.parent = null;
		ragdollUpperLeg4.transform.parent = null;
		ragdollLowerLeg1.transform.parent = null;
		ragdollLowerLeg2.transform.parent = null;
		ragdollLowerLeg3.transform.parent = null;
		ragdollLowerLeg4.transform.parent = null;
		ragdollBar1.transform.parent = null;
		ragdollBar2.transform.parent = null;
		ragdollBar3.transform.parent = null;
		ragdollBar4.transform.parent = null;
		ragdollUpperBase.transform.parent = null;
		ragdollLeftShoulder.transform.parent = null;
		ragdollRightShoulder.transform.parent = null;
		ragdollLeftArm.transform.parent = null;
		ragdollRightArm.transform.parent = null;
		ragdollNeck.transform.parent = null;
		ragdollHead.transform.parent = null;
	}
	
	/// <summary>
	/// Rebuilds one fixed tree rooted at this object and snaps each part to a hard-coded local
	/// position and rotation. Assigning parent keeps the world pose, so the localPosition and
	/// localEulerAngles lines after each one are what put the part back in place. Because every
	/// pose is local, the result does not depend on where the parts drifted while disconnected.
	/// </summary>
	public override void ConnectRagdoll() {
		ragdollBase.transform.parent = transform;
		// The base sits 0.65 above this object's origin with no rotation; every other part hangs
		// from it directly or through another part.
		ragdollBase.transform.localPosition = new Vector3(0f,0.65f,0f);
		ragdollBase.transform.localEulerAngles = Vector3.zero;

		// The four upper legs sit at the corners of a 0.2 by 0.2 square around the base centre,
		// and each yaw turns the leg's forward axis out along its own diagonal. For example, the
		// leg at (-0.1, -0.1) gets 225 degrees, whose forward is about (-0.71, 0, -0.71).
		ragdollUpperLeg1.transform.parent = ragdollBase.transform;
		ragdollUpperLeg1.transform.localPosition = new Vector3(-0.1f,0f,-0.1f);
		ragdollUpperLeg1.transform.localEulerAngles = new Vector3(0f,225f,0f);

		ragdollUpperLeg2.transform.parent = ragdollBase.transform;
		ragdollUpperLeg2.transform.localPosition = new Vector3(0.1f,0f,-0.1f);
		ragdollUpperLeg2.transform.localEulerAngles = new Vector3(0f,135f,0f);

		ragdollUpperLeg3.transform.parent = ragdollBase.transform;
		ragdollUpperLeg3.transform.localPosition = new Vector3(-0.1f,0f,0.1f);
		ragdollUpperLeg3.transform.localEulerAngles = new Vector3(0f,315f,0f);

		ragdollUpperLeg4.transform.parent = ragdollBase.transform;
		ragdollUpperLeg4.transform.localPosition = new Vector3(0.1f,0f,0.1f);
		ragdollUpperLeg4.transform.localEulerAngles = new Vector3(0f,45f,0f);

		// Each lower leg goes 0.25 below the child named Joint of its upper leg; Transform.Find
		// with a plain name searches only direct children, so that child must sit directly under
		// the upper leg with exactly that name.
		ragdollLowerLeg1.transform.parent = ragdollUpperLeg1.transform.Find("Joint");
		ragdollLowerLeg1.transform.localPosition = new Vector3(0f,-0.25f,0f);
		ragdollLowerLeg1.transform.localEulerAngles = Vector3.zero;

		ragdollLowerLeg2.transform.parent = ragdollUpperLeg2.transform.Find("Joint");
		ragdollLowerLeg2.transform.localPosition = new Vector3(0f,-0.25f,0f);
		ragdollLowerLeg2.transform.localEulerAngles = Vector3.zero;

		ragdollLowerLeg3.transform.parent = ragdollUpperLeg3.transform.Find("Joint");
		ragdollLowerLeg3.transform.localPosition = new Vector3(0f,-0.25f,0f);
		ragdollLowerLeg3.transform.localEulerAngles = Vector3.zero;
		
		ragdollLowerLeg4.transform.parent = ragdollUpperLeg4.transform.Find("Joint");
		ragdollLowerLeg4.transform.localPosition = new Vector3(0f,-0.25f,0f);
		ragdollLowerLeg4.transform.localEulerAngles = Vector3.zero;

		// The four bars sit 0.575 above the base, 0.2 out along negative x, positive x, positive z
		// and negative z, in that order.
		ragdollBar1.transform.parent = ragdollBase.transform;
		ragdollBar1.transform.localPosition = new Vector3(-0.2f,0.575f,0f);
		ragdollBar1.transform.localEulerAngles = Vector3.zero;

		ragdollBar2.transform.parent = ragdollBase.transform;
		ragdollBar2.transform.localPosition = new Vector3(0.2f,0.575f,0f);
		ragdollBar2.transform.localEulerAngles = Vector3.zero;

		ragdollBar3.transform.parent = ragdollBase.transform;
		ragdollBar3.transform.localPosition = new Vector3(0f,0.575f,0.2f);
		ragdollBar3.transform.localEulerAngles = Vector3.zero;

		ragdollBar4.transform.parent = ragdollBase.transform;
		ragdollBar4.transform.localPosition = new Vector3(0f,0.575f,-0.2f);
		ragdollBar4.transform.localEulerAngles = Vector3.zero;

		// The upper base is 1.035 above the base, which puts it 1.685 above this object's origin
		// when no scaling applies.
		ragdollUpperBase.transform.parent = ragdollBase.transform;
		ragdollUpperBase.transform.localPosition = new Vector3(0f,1.035f,0f);
		ragdollUpperBase.transform.localEulerAngles = Vector3.zero;

		// The shoulders are mirrored at x = -0.325 and 0.325 and both shifted 0.1 along z from the
		// upper base's centre.
		ragdollLeftShoulder.transform.parent = ragdollUpperBase.transform;
		ragdollLeftShoulder.transform.localPosition = new Vector3(-0.325f,0f,0.1f);
		ragdollLeftShoulder.transform.localEulerAngles = Vector3.zero;

		ragdollRightShoulder.transform.parent = ragdollUpperBase.transform;
		ragdollRightShoulder.transform.localPosition = new Vector3(0.325f,0f,0.1f);
		ragdollRightShoulder.transform.localEulerAngles = Vector3.zero;

		// Each arm hangs 0.26 below a direct child of its shoulder named Left Shoulder Joint or
		// Right Shoulder Joint, under the same direct-child name rule as the lower legs.
		ragdollLeftArm.transform.parent = ragdollLeftShoulder.transform.Find("Left Shoulder Joint");
		ragdollLeftArm.transform.localPosition = new Vector3(0f,-0.26f,0f);
		ragdollLeftArm.transform.localEulerAngles = Vector3.zero;

		ragdollRightArm.transform.parent = ragdollRightShoulder.transform.Find("Right Shoulder Joint");
		ragdollRightArm.transform.localPosition = new Vector3(0f,-0.26f,0f);
		ragdollRightArm.transform.localEulerAngles = Vector3.zero;

		// Neck and head stack on the upper base: the neck 0.16 above it and the head 0.05 above
		// the neck.
		ragdollNeck.transform.parent = ragdollUpperBase.transform;
		ragdollNeck.transform.localPosition = new Vector3(0f,0.16f,0f);
		ragdollNeck.transform.localEulerAngles = Vector3.zero;

		ragdollHead.transform.parent = ragdollNeck.transform;
		ragdollHead.transform.localPosition = new Vector3(0f,0.05f,0f);
		ragdollHead.transform.localEulerAngles = Vector3.zero;
	}

	/// <summary>
	/// Hands all twenty parts to physics: clearing isKinematic lets gravity and forces move them,
	/// and the colliders are enabled as non-triggers so they make solid contact instead of only
	/// reporting overlaps.
	/// </summary>
	public override void EnableRagdoll() {
		ragdollBase.rigidbody.isKinematic = false;
		ragdollUpperLeg1.rigidbody.isKinematic = false;
		ragdollUpperLeg2.rigidbody.isKinematic = false;
		ragdollUpperLeg3.rigidbody.isKinematic = false;
		ragdollUpperLeg4.rigidbody.isKinematic = false;
		ragdollLowerLeg1.rigidbody.isKinematic = false;
		ragdollLowerLeg2.rigidbody.isKinematic = false;
		ragdollLowerLeg3.rigidbody.isKinematic = false;
		ragdollLowerLeg4.rigidbody.isKinematic = false;
		ragdollBar1.rigidbody.isKinematic = false;
		ragdollBar2.rigidbody.isKinematic = false;
		ragdollBar3.rigidbody.isKinematic = false;
		ragdollBar4.rigidbody.isKinematic = false;
		ragdollUpperBase.rigidbody.isKinematic = false;
		ragdollLeftShoulder.rigidbody.isKinematic = false;
		ragdollRightShoulder.rigidbody.isKinematic = false;
		ragdollLeftArm.rigidbody.isKinematic = false;
		ragdollRightArm.rigidbody.isKinematic = false;
		ragdollNeck.rigidbody.isKinematic = false;
		ragdollHead.rigidbody.isKinematic = false;

		ragdollBase.collider.enabled = true;
		ragdollUpperLeg1.collider.enabled = true;
		ragdollUpperLeg2.collider.enabled = true;
		ragdollUpperLeg3.collider.enabled = true;
		ragdollUpperLeg4.collider.enabled = true;
		ragdollLowerLeg1.collider.enabled = true;
		ragdollLowerLeg2.collider.enabled = true;
		ragdollLowerLeg3.collider.enabled = true;
		ragdollLowerLeg4.collider.enabled = true;
		ragdollBar1.collider.enabled = true;
		ragdollBar2.collider.enabled = true;
		ragdollBar3.collider.enabled = true;
		ragdollBar4.collider.enabled = true;
		ragdollUpperBase.collider.enabled = true;
		ragdollLeftShoulder.collider.enabled = true;
		ragdollRightShoulder.collider.enabled = true;
		ragdollLeftArm.collider.enabled = true;
		ragdollRightArm.collider.enabled = true;
		ragdollNeck.collider.enabled = true;
		ragdollHead.collider.enabled = true;

		// A collider left as a trigger would let its part pass through other colliders, so this
		// block is needed as well as the enabling above.
		ragdollBase.collider.isTrigger = false;
		ragdollUpperLeg1.collider.isTrigger = false;
		ragdollUpperLeg2.collider.isTrigger = false;
		ragdollUpperLeg3.collider.isTrigger = false;
		ragdollUpperLeg4.collider.isTrigger = false;
		ragdollLowerLeg1.collider.isTrigger = false;
		ragdollLowerLeg2.collider.isTrigger = false;
		ragdollLowerLeg3.collider.isTrigger = false;
		ragdollLowerLeg4.collider.isTrigger = false;
		ragdollBar1.collider.isTrigger = false;
		ragdollBar2.collider.isTrigger = false;
		ragdollBar3.collider.isTrigger = false;
		ragdollBar4.collider.isTrigger = false;
		ragdollUpperBase.collider.isTrigger = false;
		ragdollLeftShoulder.collider.isTrigger = false;
		ragdollRightShoulder.collider.isTrigger = false;
		ragdollLeftArm.collider.isTrigger = false;
		ragdollRightArm.collider.isTrigger = false;
		ragdollNeck.collider.isTrigger = false;
		ragdollHead.collider.isTrigger = false;
	}
	
	/// <summary>
	/// Reverses EnableRagdoll for all twenty parts. Kinematic bodies ignore gravity and forces and
	/// follow their parents' transforms, and the colliders are switched off and also marked as
	/// triggers. Turning a collider back on alone would not restore solid contact; EnableRagdoll
	/// resets both flags.
	/// </summary>
	public override void DisableRagdoll() {
		ragdollBase.rigidbody.isKinematic = true;
		ragdollUpperLeg1.rigidbody.isKinematic = true;
		ragdollUpperLeg2.rigidbody.isKinematic = true;
		ragdollUpperLeg3.rigidbody.isKinematic = true;
		ragdollUpperLeg4.rigidbody.isKinematic = true;
		ragdollLowerLeg1.rigidbody.isKinematic = true;
		ragdollLowerLeg2.rigidbody.isKinematic = true;
		ragdollLowerLeg3.rigidbody.isKinematic = true;
		ragdollLowerLeg4.rigidbody.isKinematic = true;
		ragdollBar1.rigidbody.isKinematic = true;
		ragdollBar2.rigidbody.isKinematic = true;
		ragdollBar3.rigidbody.isKinematic = true;
		ragdollBar4.rigidbody.isKinematic = true;
		ragdollUpperBase.rigidbody.isKinematic = true;
		ragdollLeftShoulder.rigidbody.isKinematic = true;
		ragdollRightShoulder.rigidbody.isKinematic = true;
		ragdollLeftArm.rigidbody.isKinematic = true;
		ragdollRightArm.rigidbody.isKinematic = true;
		ragdollNeck.rigidbody.isKinematic = true;
		ragdollHead.rigidbody.isKinematic = true;

		ragdollBase.collider.enabled = false;
		ragdollUpperLeg1.collider.enabled = false;
		ragdollUpperLeg2.collider.enabled = false;
		ragdollUpperLeg3.collider.enabled = false;
		ragdollUpperLeg4.collider.enabled = false;
		ragdollLowerLeg1.collider.enabled = false;
		ragdollLowerLeg2.collider.enabled = false;
		ragdollLowerLeg3.collider.enabled = false;
		ragdollLowerLeg4.collider.enabled = false;
		ragdollBar1.collider.enabled = false;
		ragdollBar2.collider.enabled = false;
		ragdollBar3.collider.enabled = false;
		ragdollBar4.collider.enabled = false;
		ragdollUpperBase.collider.enabled = false;
		ragdollLeftShoulder.collider.enabled = false;
		ragdollRightShoulder.collider.enabled = false;
		ragdollLeftArm.collider.enabled = false;
		ragdollRightArm.collider.enabled = false;
		ragdollNeck.collider.enabled = false;
		ragdollHead.collider.enabled = false;

		ragdollBase.collider.isTrigger = true;
		ragdollUpperLeg1.collider.isTrigger = true;
		ragdollUpperLeg2.collider.isTrigger = true;
		ragdollUpperLeg3.collider.isTrigger = true;
		ragdollUpperLeg4.collider.isTrigger = true;
		ragdollLowerLeg1.collider.isTrigger = true;
		ragdollLowerLeg2.collider.isTrigger = true;
		ragdollLowerLeg3.collider.isTrigger = true;
		ragdollLowerLeg4.collider.isTrigger = true;
		ragdollBar1.collider.isTrigger = true;
		ragdollBar2.collider.isTrigger = true;
		ragdollBar3.collider.isTrigger = true;
		ragdollBar4.collider.isTrigger = true;
		ragdollUpperBase.collider.isTrigger = true;
		ragdollLeftShoulder.collider.isTrigger = true;
		ragdollRightShoulder.collider.isTrigger = true;
		ragdollLeftArm.collider.isTrigger = true;
		ragdollRightArm.collider.isTrigger = true;
		ragdollNeck.collider.isTrigger = true;
		ragdollHead.collider.isTrigger = true;
	}

	/// <summary>
	/// Resolves Base/Effects by name from this transform on every call; if nothing matches, Find
	/// returns null and reading gameObject from it throws.
	/// </summary>
	public override GameObject GetEffectsObject() {
		return transform.Find("Base/Effects").gameObject;
	}

	/// <summary>
	/// Walks six names from the base down the right shoulder joint and arm to the hand spot, so it
	/// resolves only while those parts are chained that way under this object.
	/// </summary>
	public override GameObject GetRightHandSpot() {
		return transform.Find("Base/Upper Base/Right Shoulder/Right Shoulder Joint/Right Arm/Right Hand Spot").gameObject;
	}
}
