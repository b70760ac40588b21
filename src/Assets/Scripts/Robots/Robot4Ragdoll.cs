/*
 * Drives the ragdoll of a robot made of twelve bodies, each with its own rigidbody and collider:
 * three nested base rings, four orbit rings, a spine, a head, a two-part arm and a ball holder.
 * EnableRagdoll and DisableRagdoll switch all twelve between simulated and kinematic with trigger
 * colliders. DisconnectRagdoll makes each body a scene root, and ConnectRagdoll rebuilds the tree.
 * Unlike the other two robots, the tree hangs directly from this root, with the outer base ring as
 * the top body and every other body placed below it, partly through named joint children that are
 * never unparented. ApplyDeathForce pushes only non-kinematic bodies, so it acts after
 * EnableRagdoll.
 */
using UnityEngine;

public class Robot4Ragdoll: RobotRagdoll {
	/// <summary>
	/// All twelve fields must be assigned in the inspector. Each method dereferences every one of
	/// them, and its rigidbody or collider, without checks.
	/// </summary>
	public GameObject ragdollOuterBaseRing;
	public GameObject ragdollMiddleBaseRing;
	public GameObject ragdollInnerBaseRing;
	public GameObject ragdollOrbitRing1;
	public GameObject ragdollOrbitRing2;
	public GameObject ragdollOrbitRing3;
	public GameObject ragdollOrbitRing4;
	public GameObject ragdollSpine;
	public GameObject ragdollHead;
	public GameObject ragdollLowerArm;
	public GameObject ragdollUpperArm;
	public GameObject ragdollBallHolder;
	
	/// <summary>
	/// Each of the twelve bodies gets an identical explosion of 20 * magnitude from point with
	/// radius 3. For example, magnitude 1.5 gives 30 at the centre, falling off with distance, and
	/// nothing for bodies beyond 3 units.
	/// </summary>
	public override void ApplyDeathForce(Vector3 point, float magnitude) {
		ragdollOuterBaseRing.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollMiddleBaseRing.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollInnerBaseRing.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollOrbitRing1.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollOrbitRing2.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollOrbitRing3.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollOrbitRing4.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollSpine.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollHead.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollLowerArm.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollUpperArm.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
		ragdollBallHolder.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
	}
	
	public override void DisconnectRagdoll() {
		//use this to disconnect all ragdoll bodies from their respective hierarchies
		//(this will put the rigidbody torque control over their local forces)
		
		ragdollOuterBaseRing.transform.parent = null;
		ragdollMiddleBaseRing.transform.parent = null;
		ragdollInnerBaseRing.transform.parent = null;
		ragdollOrbitRing1.transform.parent = null;
		ragdollOrbitRing2.transform.parent = null;
		ragdollOrbitRing3.transform.parent = null;
		ragdollOrbitRing4.transform.parent = null;
		ragdollSpine.transform.parent = null;
		ragdollHead.transform.parent = null;
		ragdollLowerArm.transform.parent = null;
		ragdollUpperArm.transform.parent = null;
		ragdollBallHolder.transform.parent = null;
	}
	
	public override void ConnectRagdoll() {
		//use this to reconnect all ragdoll bodies to their original hierarchies
		ragdollOuterBaseRing.transform.parent = transform;
		ragdollOuterBaseRing.transform.localPosition = new Vector3(0, 0.75f, 0);
		ragdollOuterBaseRing.transform.localEulerAngles = Vector3.zero;
		
		ragdollMiddleBaseRing.transform.parent = ragdollOuterBaseRing.transform;
		ragdollMiddleBaseRing.transform.localPosition = Vector3.zero;
		ragdollMiddleBaseRing.transform.localEulerAngles = Vector3.zero;
		
		ragdollInnerBaseRing.transform.parent = ragdollMiddleBaseRing.transform;
		ragdollInnerBaseRing.transform.localPosition = Vector3.zero;
		ragdollInnerBaseRing.transform.localEulerAngles = Vector3.zero;
		
		// The orbit rings go in pairs under two named groups in the outer ring. The lower pair
		// sits at z = -0.5 and +0.5 and the upper pair at x = +0.5 and -0.5, so the two pairs lie
		// on perpendicular axes of their group's space.
		ragdollOrbitRing1.transform.parent = ragdollOuterBaseRing.transform.Find("Orbit Rings/Lower Rings");
		ragdollOrbitRing1.transform.localPosition = new Vector3(0, 0, -0.5f);
		ragdollOrbitRing1.transform.localEulerAngles = Vector3.zero;
		
		ragdollOrbitRing2.transform.parent = ragdollOuterBaseRing.transform.Find("Orbit Rings/Lower Rings");
		ragdollOrbitRing2.transform.localPosition = new Vector3(0, 0, 0.5f);
		ragdollOrbitRing2.transform.localEulerAngles = Vector3.zero;
		
		ragdollOrbitRing3.transform.parent = ragdollOuterBaseRing.transform.Find("Orbit Rings/Upper Rings");
		ragdollOrbitRing3.transform.localPosition = new Vector3(0.5f, 0, 0);
		ragdollOrbitRing3.transform.localEulerAngles = Vector3.zero;
		
		ragdollOrbitRing4.transform.parent = ragdollOuterBaseRing.transform.Find("Orbit Rings/Upper Rings");
		ragdollOrbitRing4.transform.localPosition = new Vector3(-0.5f, 0, 0);
		ragdollOrbitRing4.transform.localEulerAngles = Vector3.zero;
		
		// The spine shares the outer ring's origin, and the head sits 1.2 above it. The arm then
		// chains off the head through named joint children, each link offset on two axes.
		ragdollSpine.transform.parent = ragdollOuterBaseRing.transform;
		ragdollSpine.transform.localPosition = Vector3.zero;
		ragdollSpine.transform.localEulerAngles = Vector3.zero;
		
		ragdollHead.transform.parent = ragdollSpine.transform;
		ragdollHead.transform.localPosition = new Vector3(0, 1.2f, 0);
		ragdollHead.transform.localEulerAngles = Vector3.zero;
		
		ragdollLowerArm.transform.parent = ragdollHead.transform.Find("Lower Arm Joint");
		ragdollLowerArm.transform.localPosition = new Vector3(0, 0.197f, 0.197f);
		ragdollLowerArm.transform.localEulerAngles = Vector3.zero;
		
		// The upper arm's joint is looked up under the lower arm body, so this link depends on the
		// lower arm already holding that child.
		ragdollUpperArm.transform.parent = ragdollLowerArm.transform.Find("Upper Arm Joint");
		ragdollUpperArm.transform.localPosition = new Vector3(0, -0.193f, 0.12f);
		ragdollUpperArm.transform.localEulerAngles = Vector3.zero;
		
		ragdollBallHolder.transform.parent = ragdollUpperArm.transform;
		ragdollBallHolder.transform.localPosition = new Vector3(0, -0.23f, 0.1325f);
		// The ball holder is the only body given a non-zero local rotation; the other eleven are
		// reset to zero. This line is where its resting orientation relative to the upper arm is
		// set.
		ragdollBallHolder.transform.localEulerAngles = new Vector3(300, 180, 180);
	}

	public override void EnableRagdoll() {
		//use this to enable all physics on ragdoll objects
		ragdollOuterBaseRing.rigidbody.isKinematic = false;
		ragdollMiddleBaseRing.rigidbody.isKinematic = false;
		ragdollInnerBaseRing.rigidbody.isKinematic = false;
		ragdollOrbitRing1.rigidbody.isKinematic = false;
		ragdollOrbitRing2.rigidbody.isKinematic = false;
		ragdollOrbitRing3.rigidbody.isKinematic = false;
		ragdollOrbitRing4.rigidbody.isKinematic = false;
		ragdollSpine.rigidbody.isKinematic = false;
		ragdollHead.rigidbody.isKinematic = false;
		ragdollLowerArm.rigidbody.isKinematic = false;
		ragdollUpperArm.rigidbody.isKinematic = false;
		ragdollBallHolder.rigidbody.isKinematic = false;
		
		ragdollOuterBaseRing.collider.enabled = true;
		ragdollMiddleBaseRing.collider.enabled = true;
		ragdollInnerBaseRing.collider.enabled = true;
		ragdollOrbitRing1.collider.enabled = true;
		ragdollOrbitRing2.collider.enabled = true;
		ragdollOrbitRing3.collider.enabled = true;
		ragdollOrbitRing4.collider.enabled = true;
		ragdollSpine.collider.enabled = true;
		ragdollHead.collider.enabled = true;
		ragdollLowerArm.collider.enabled = true;
		ragdollUpperArm.collider.enabled = true;
		ragdollBallHolder.collider.enabled = true;
		
		ragdollOuterBaseRing.collider.isTrigger = false;
		ragdollMiddleBaseRing.collider.isTrigger = false;
		ragdollInnerBaseRing.collider.isTrigger = false;
		ragdollOrbitRing1.collider.isTrigger = false;
		ragdollOrbitRing2.collider.isTrigger = false;
		ragdollOrbitRing3.collider.isTrigger = false;
		ragdollOrbitRing4.collider.isTrigger = false;
		ragdollSpine.collider.isTrigger = false;
		ragdollHead.collider.isTrigger = false;
		ragdollLowerArm.collider.isTrigger = false;
		ragdollUpperArm.collider.isTrigger = false;
		ragdollBallHolder.collider.isTrigger = false;
	}
	
	public override void DisableRagdoll() {
		//use this to disable absolutely all ragdoll physics
		ragdollOuterBaseRing.rigidbody.isKinematic = true;
		ragdollMiddleBaseRing.rigidbody.isKinematic = true;
		ragdollInnerBaseRing.rigidbody.isKinematic = true;
		ragdollOrbitRing1.rigidbody.isKinematic = true;
		ragdollOrbitRing2.rigidbody.isKinematic = true;
		ragdollOrbitRing3.rigidbody.isKinematic = true;
		ragdollOrbitRing4.rigidbody.isKinematic = true;
		ragdollSpine.rigidbody.isKinematic = true;
		ragdollHead.rigidbody.isKinematic = true;
		ragdollLowerArm.rigidbody.isKinematic = true;
		ragdollUpperArm.rigidbody.isKinematic = true;
		ragdollBallHolder.rigidbody.isKinematic = true;
		
		ragdollOuterBaseRing.collider.enabled = false;
		ragdollMiddleBaseRing.collider.enabled = false;
		ragdollInnerBaseRing.collider.enabled = false;
		ragdollOrbitRing1.collider.enabled = false;
		ragdollOrbitRing2.collider.enabled = false;
		ragdollOrbitRing3.collider.enabled = false;
		ragdollOrbitRing4.collider.enabled = false;
		ragdollSpine.collider.enabled = false;
		ragdollHead.collider.enabled = false;
		ragdollLowerArm.collider.enabled = false;
		ragdollUpperArm.collider.enabled = false;
		ragdollBallHolder.collider.enabled = false;

		ragdollOuterBaseRing.collider.isTrigger = true;
		ragdollMiddleBaseRing.collider.isTrigger = true;
		ragdollInnerBaseRing.collider.isTrigger = true;
		ragdollOrbitRing1.collider.isTrigger = true;
		ragdollOrbitRing2.collider.isTrigger = true;
		ragdollOrbitRing3.collider.isTrigger = true;
		ragdollOrbitRing4.collider.isTrigger = true;
		ragdollSpine.collider.isTrigger = true;
		ragdollHead.collider.isTrigger = true;
		ragdollLowerArm.collider.isTrigger = true;
		ragdollUpperArm.collider.isTrigger = true;
		ragdollBallHolder.collider.isTrigger = true;
	}

	public override GameObject GetEffectsObject() {
		// The path starts at Outer Base Ring under this root. If any object on it is missing or no
		// longer under its parent, Find returns null and reading gameObject throws.
		return transform.Find("Outer Base Ring/Spine/Effects").gameObject;
	}
	
	public override GameObject GetRightHandSpot() {
		// The hand spot lives under the ball holder at the end of the arm chain, nine names deep
		// from this root. The path resolves only while every object along it keeps the parent that
		// ConnectRagdoll or the scene gave it.
		return transform.Find("Outer Base Ring/Spine/Head/Lower Arm Joint/Lower Arm/Upper Arm Joint/Upper Arm/Ball Holder/Right Hand Spot").gameObject;
	}
}
