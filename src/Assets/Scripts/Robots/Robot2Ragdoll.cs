/*
 * Drives the ragdoll of a robot built from four fans, a spine, shoulders, two arms, a neck and a
 * head, each a separate GameObject with its own rigidbody and collider. EnableRagdoll and
 * DisableRagdoll switch all ten bodies between simulated and kinematic-with-trigger-colliders.
 * DisconnectRagdoll unparents the bodies so each moves on its own, and ConnectRagdoll rebuilds the
 * hierarchy with fixed local offsets and zero rotation. ApplyDeathForce pushes every body away
 * from a point, but kinematic bodies ignore forces, so it only has an effect after EnableRagdoll.
 * The two getters look up child objects by path from this robot's root.
 */
using UnityEngine;

public class Robot2Ragdoll: RobotRagdoll {
	/// <summary>
	/// The ten body fields are assigned in the inspector. Every method dereferences all of them,
	/// and their rigidbody or collider, without checks, so a missing one throws.
	/// </summary>
	public GameObject ragdollFan1;
	public GameObject ragdollFan2;
	public GameObject ragdollFan3;
	public GameObject ragdollFan4;
	public GameObject ragdollSpine;
	public GameObject ragdollShoulders;
	public GameObject ragdollLeftArm;
	public GameObject ragdollRightArm;
	public GameObject ragdollNeck;
	public GameObject ragdollHead;
	
	/// <summary>
	/// Each body gets the same explosion: force 20 * magnitude centred on point with a radius of 3
	/// units. For example, magnitude 2 gives 40 at the centre, weaker with distance, and bodies
	/// farther than 3 units from point get nothing.
	/// </summary>
	public override void ApplyDeathForce(Vector3 point, float magnitude) {
		ragdollFan1.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollFan2.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollFan3.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollFan4.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollSpine.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollShoulders.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollLeftArm.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollRightArm.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollNeck.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollHead.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
	}
	
	public override void DisconnectRagdoll() {
		//use this to disconnect all ragdoll bodies from their respective hierarchies
		//(this will put the rigidbody torque control over their local forces)
		
		ragdollFan1.transform.parent = null;
		ragdollFan2.transform.parent = null;
		ragdollFan3.transform.parent = null;
		ragdollFan4.transform.parent = null;
		ragdollSpine.transform.parent = null;
		ragdollShoulders.transform.parent = null;
		ragdollLeftArm.transform.parent = null;
		ragdollRightArm.transform.parent = null;
		ragdollNeck.transform.parent = null;
		ragdollHead.transform.parent = null;
	}
	
	public override void ConnectRagdoll() {
		//use this to reconnect all ragdoll bodies to their original hierarchies
		Transform robotBase = transform.Find("Base");
		ragdollFan1.transform.parent = robotBase;
		// The fans sit at the four corners of a 0.5 by 0.5 square around Base's origin in local
		// x/z: (-0.25,-0.25), (-0.25,0.25), (0.25,0.25) and (0.25,-0.25).
		ragdollFan1.transform.localPosition = new Vector3(-0.25f, 0, -0.25f);
		ragdollFan1.transform.localEulerAngles = Vector3.zero;
		ragdollFan2.transform.parent = robotBase;
		ragdollFan2.transform.localPosition = new Vector3(-0.25f, 0, 0.25f);
		ragdollFan2.transform.localEulerAngles = Vector3.zero;
		ragdollFan3.transform.parent = robotBase;
		ragdollFan3.transform.localPosition = new Vector3(0.25f, 0, 0.25f);
		ragdollFan3.transform.localEulerAngles = Vector3.zero;
		ragdollFan4.transform.parent = robotBase;
		ragdollFan4.transform.localPosition = new Vector3(0.25f, 0, -0.25f);
		ragdollFan4.transform.localEulerAngles = Vector3.zero;
		
		ragdollSpine.transform.parent = robotBase;
		ragdollSpine.transform.localPosition = new Vector3(0, 0, 0);
		ragdollSpine.transform.localEulerAngles = Vector3.zero;
		
		// The upper body is a chain in which each local offset is in its parent's space: shoulders
		// 0.8 above the spine, neck 0.25 above the shoulders, head 0.1 above the neck.
		ragdollShoulders.transform.parent = ragdollSpine.transform;
		ragdollShoulders.transform.localPosition = new Vector3(0, 0.8f, 0);
		ragdollShoulders.transform.localEulerAngles = Vector3.zero;
		
		// Each arm is parented to a joint transform found by name under the shoulders and hung
		// 0.25 below it. That joint stays attached to the shoulders because only the ten bodies
		// are ever unparented.
		ragdollLeftArm.transform.parent = ragdollShoulders.transform.Find("Left Shoulder Joint");
		ragdollLeftArm.transform.localPosition = new Vector3(0, -0.25f, 0);
		ragdollLeftArm.transform.localEulerAngles = Vector3.zero;
		
		// This lookup uses the name "Right Shoulder Join", the same spelling GetRightHandSpot
		// relies on, so renaming that child means changing both strings.
		ragdollRightArm.transform.parent = ragdollShoulders.transform.Find("Right Shoulder Join");
		ragdollRightArm.transform.localPosition = new Vector3(0, -0.25f, 0);
		ragdollRightArm.transform.localEulerAngles = Vector3.zero;
		
		ragdollNeck.transform.parent = ragdollShoulders.transform;
		ragdollNeck.transform.localPosition = new Vector3(0, 0.25f, 0);
		ragdollNeck.transform.localEulerAngles = Vector3.zero;
		
		ragdollHead.transform.parent = ragdollNeck.transform;
		ragdollHead.transform.localPosition = new Vector3(0, 0.1f, 0);
		ragdollHead.transform.localEulerAngles = Vector3.zero;
	}

	public override void EnableRagdoll() {
		//use this to enable all physics on ragdoll objects
		ragdollFan1.rigidbody.isKinematic = false;
		ragdollFan2.rigidbody.isKinematic = false;
		ragdollFan3.rigidbody.isKinematic = false;
		ragdollFan4.rigidbody.isKinematic = false;
		ragdollSpine.rigidbody.isKinematic = false;
		ragdollShoulders.rigidbody.isKinematic = false;
		ragdollLeftArm.rigidbody.isKinematic = false;
		ragdollRightArm.rigidbody.isKinematic = false;
		ragdollNeck.rigidbody.isKinematic = false;
		ragdollHead.rigidbody.isKinematic = false;
		
		ragdollFan1.collider.enabled = true;
		ragdollFan2.collider.enabled = true;
		ragdollFan3.collider.enabled = true;
		ragdollFan4.collider.enabled = true;
		ragdollSpine.collider.enabled = true;
		ragdollShoulders.collider.enabled = true;
		ragdollLeftArm.collider.enabled = true;
		ragdollRightArm.collider.enabled = true;
		ragdollNeck.collider.enabled = true;
		ragdollHead.collider.enabled = true;

		ragdollFan1.collider.isTrigger = false;
		ragdollFan2.collider.isTrigger = false;
		ragdollFan3.collider.isTrigger = false;
		ragdollFan4.collider.isTrigger = false;
		ragdollSpine.collider.isTrigger = false;
		ragdollShoulders.collider.isTrigger = false;
		ragdollLeftArm.collider.isTrigger = false;
		ragdollRightArm.collider.isTrigger = false;
		ragdollNeck.collider.isTrigger = false;
		ragdollHead.collider.isTrigger = false;
	}
	
	public override void DisableRagdoll() {
		//use this to disable absolutely all ragdoll physics
		ragdollFan1.rigidbody.isKinematic = true;
		ragdollFan2.rigidbody.isKinematic = true;
		ragdollFan3.rigidbody.isKinematic = true;
		ragdollFan4.rigidbody.isKinematic = true;
		ragdollSpine.rigidbody.isKinematic = true;
		ragdollShoulders.rigidbody.isKinematic = true;
		ragdollLeftArm.rigidbody.isKinematic = true;
		ragdollRightArm.rigidbody.isKinematic = true;
		ragdollNeck.rigidbody.isKinematic = true;
		ragdollHead.rigidbody.isKinematic = true;
		
		ragdollFan1.collider.enabled = false;
		ragdollFan2.collider.enabled = false;
		ragdollFan3.collider.enabled = false;
		ragdollFan4.collider.enabled = false;
		ragdollSpine.collider.enabled = false;
		ragdollShoulders.collider.enabled = false;
		ragdollLeftArm.collider.enabled = false;
		ragdollRightArm.collider.enabled = false;
		ragdollNeck.collider.enabled = false;
		ragdollHead.collider.enabled = false;

		ragdollFan1.collider.isTrigger = true;
		ragdollFan2.collider.isTrigger = true;
		ragdollFan3.collider.isTrigger = true;
		ragdollFan4.collider.isTrigger = true;
		ragdollSpine.collider.isTrigger = true;
		ragdollShoulders.collider.isTrigger = true;
		ragdollLeftArm.collider.isTrigger = true;
		ragdollRightArm.collider.isTrigger = true;
		ragdollNeck.collider.isTrigger = true;
		ragdollHead.collider.isTrigger = true;
	}

	public override GameObject GetEffectsObject() {
		// Find resolves the path from this root. If any object on the path is missing or no longer
		// under its parent, for instance after unparenting, Find returns null and reading
		// gameObject throws.
		return transform.Find("Base/Spine/Effects").gameObject;
	}
	
	public override GameObject GetRightHandSpot() {
		// The same lookup rule as GetEffectsObject applies here, over the longer path through the
		// right shoulder joint and arm to the hand spot.
		return transform.Find("Base/Spine/Shoulders/Right Shoulder Join/Right Arm/Right Hand Spot").gameObject;
	}
}
