/*
 * Drives the ragdoll of a robot stacked from three rings, shoulders, two arms and a head, each
 * with its own rigidbody and collider. It follows the same pattern as Robot2Ragdoll: switch all
 * seven bodies between simulated and kinematic with trigger colliders, unparent them, reparent
 * them with fixed local offsets, and push them apart. Unlike Robot2Ragdoll, the rings attach to
 * the nested anchor transforms Lower Center, Middle Center and Upper Center, which are not bodies
 * and so are never unparented here. ApplyDeathForce only moves non-kinematic bodies, so it takes
 * effect after EnableRagdoll.
 */
using UnityEngine;

public class Robot3Ragdoll: RobotRagdoll {
	public GameObject ragdollLowerRing;
	public GameObject ragdollMiddleRing;
	public GameObject ragdollUpperRing;
	public GameObject ragdollShoulders;
	public GameObject ragdollLeftArm;
	public GameObject ragdollRightArm;
	public GameObject ragdollHead;

	/// <summary>
	/// This is the same explosion as Robot2Ragdoll: force 20 * magnitude at point with radius 3.
	/// With magnitude 0, no force is applied at all.
	/// </summary>
	public override void ApplyDeathForce(Vector3 point, float magnitude) {
		ragdollLowerRing.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollMiddleRing.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollUpperRing.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollShoulders.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollLeftArm.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollRightArm.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollHead.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
	}
	
	public override void DisconnectRagdoll() {
		//use this to disconnect all ragdoll bodies from their respective hierarchies
		//(this will put the rigidbody torque control over their local forces)
		
		ragdollLowerRing.transform.parent = null;
		ragdollMiddleRing.transform.parent = null;
		ragdollUpperRing.transform.parent = null;
		ragdollShoulders.transform.parent = null;
		ragdollLeftArm.transform.parent = null;
		ragdollRightArm.transform.parent = null;
		ragdollHead.transform.parent = null;
	}
	
	public override void ConnectRagdoll() {
		//use this to reconnect all ragdoll bodies to their original hierarchies
		ragdollLowerRing.transform.parent = transform.Find("Lower Center");
		ragdollLowerRing.transform.localPosition = Vector3.zero;
		ragdollLowerRing.transform.localEulerAngles = Vector3.zero;
		ragdollMiddleRing.transform.parent = transform.Find("Lower Center/Middle Center");
		ragdollMiddleRing.transform.localPosition = Vector3.zero;
		ragdollMiddleRing.transform.localEulerAngles = Vector3.zero;
			ragdollUpperRing.transform.parent = transform.Find("Lower Center/Middle Center/Upper Center");
			ragdollUpperRing.transform.localPosition = Vector3.zero;
			ragdollUpperRing.transform.localEulerAngles = Vector3.zero;
			// The shoulders share Upper Center with the upper ring and sit 0.35 above it. The arms
			// hang 0.3 below shoulder joints found by name, and the head sits 0.5 above the
			// shoulders.
			ragdollShoulders.transform.parent = transform.Find("Lower Center/Middle Center/Upper Center");
			ragdollShoulders.transform.localPosition = new Vector3(0, 0.35f, 0);
			ragdollShoulders.transform.localEulerAngles = Vector3.zero;
			ragdollLeftArm.transform.parent = ragdollShoulders.transform.Find("Left Shoulder Joint");
			ragdollLeftArm.transform.localPosition = new Vector3(0, -0.3f, 0);
			ragdollLeftArm.transform.localEulerAngles = Vector3.zero;
			ragdollRightArm.transform.parent = ragdollShoulders.transform.Find("Right Shoulder Joint");
			ragdollRightArm.transform.localPosition = new Vector3(0, -0.3f, 0);
			ragdollRightArm.transform.localEulerAngles = Vector3.zero;
			ragdollHead.transform.parent = ragdollShoulders.transform;
			ragdollHead.transform.localPosition = new Vector3(0, 0.5f, 0);
			ragdollHead.transform.localEulerAngles = Vector3.zero;
	}

	public override void EnableRagdoll() {
		//use this to enable all physics on ragdoll objects
		ragdollLowerRing.rigidbody.isKinematic = false;
		ragdollMiddleRing.rigidbody.isKinematic = false;
		ragdollUpperRing.rigidbody.isKinematic = false;
		ragdollShoulders.rigidbody.isKinematic = false;
		ragdollLeftArm.rigidbody.isKinematic = false;
		ragdollRightArm.rigidbody.isKinematic = false;
		ragdollHead.rigidbody.isKinematic = false;
		
		ragdollLowerRing.collider.enabled = true;
		ragdollMiddleRing.collider.enabled = true;
		ragdollUpperRing.collider.enabled = true;
		ragdollShoulders.collider.enabled = true;
		ragdollLeftArm.collider.enabled = true;
		ragdollRightArm.collider.enabled = true;
		ragdollHead.collider.enabled = true;
		
		ragdollLowerRing.collider.isTrigger = false;
		ragdollMiddleRing.collider.isTrigger = false;
		ragdollUpperRing.collider.isTrigger = false;
		ragdollShoulders.collider.isTrigger = false;
		ragdollLeftArm.collider.isTrigger = false;
		ragdollRightArm.collider.isTrigger = false;
		ragdollHead.collider.isTrigger = false;
	}
	
	public override void DisableRagdoll() {
		//use this to disable absolutely all ragdoll physics
		ragdollLowerRing.rigidbody.isKinematic = true;
		ragdollMiddleRing.rigidbody.isKinematic = true;
		ragdollUpperRing.rigidbody.isKinematic = true;
		ragdollShoulders.rigidbody.isKinematic = true;
		ragdollLeftArm.rigidbody.isKinematic = true;
		ragdollRightArm.rigidbody.isKinematic = true;
		ragdollHead.rigidbody.isKinematic = true;

		ragdollLowerRing.collider.enabled = false;
		ragdollMiddleRing.collider.enabled = false;
		ragdollUpperRing.collider.enabled = false;
		ragdollShoulders.collider.enabled = false;
		ragdollLeftArm.collider.enabled = false;
		ragdollRightArm.collider.enabled = false;
		ragdollHead.collider.enabled = false;

		ragdollLowerRing.collider.isTrigger = true;
		ragdollMiddleRing.collider.isTrigger = true;
		ragdollUpperRing.collider.isTrigger = true;
		ragdollShoulders.collider.isTrigger = true;
		ragdollLeftArm.collider.isTrigger = true;
		ragdollRightArm.collider.isTrigger = true;
		ragdollHead.collider.isTrigger = true;
	}

	public override GameObject GetEffectsObject() {
		// The lookup walks down through the three nested anchors. If any step is missing, Find
		// returns null and reading gameObject throws.
		return transform.Find("Lower Center/Middle Center/Upper Center/Effects").gameObject;
	}
	
	public override GameObject GetRightHandSpot() {
		// The same rule applies over the longer path through Shoulders and the right arm. If any
		// object on it has been moved out of this chain, for instance by unparenting, Find returns
		// null.
		return transform.Find("Lower Center/Middle Center/Upper Center/Shoulders/Right Shoulder Joint/Right Arm/Right Hand Spot").gameObject;
	}
}
