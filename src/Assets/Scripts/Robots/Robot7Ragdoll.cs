/*
 * Controls the ragdoll for a seven-part robot with a base, two wheel racks, a spine, a ball
 * holder, a neck and a head. Each override of RobotRagdoll except the getters goes through all
 * seven part references. ConnectRagdoll nests the parts under this object's transform through the
 * base and spine. DisconnectRagdoll makes every part a root. EnableRagdoll and DisableRagdoll
 * switch the parts between solid physics bodies and kinematic, collider-off triggers. Both getters
 * resolve into the ball holder, so the effects object and the hand spot share that part.
 */
using UnityEngine;

public class Robot7Ragdoll : RobotRagdoll
{
  /// <summary>
  /// Each reference must point at a GameObject that has both a Rigidbody and a Collider, since
  /// every method below uses both with no null check.
  /// </summary>
  public GameObject ragdollBase;
  public GameObject ragdollLeftWheelRack;
  public GameObject ragdollRightWheelRack;
  public GameObject ragdollSpine;
  public GameObject ragdollBallHolder;
  public GameObject ragdollNeck;
  public GameObject ragdollHead;

  public override void ApplyDeathForce(Vector3 point, float magnitude)
  {
    // Each part gets an explosion force of 20 times magnitude within 3 units of point. For
    // magnitude 0.5 that is 10, and parts beyond 3 units get none. Kinematic bodies ignore the
    // push, so it only shows after EnableRagdoll.
    ragdollBase.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollLeftWheelRack.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollRightWheelRack.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollSpine.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollBallHolder.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollNeck.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollHead.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
  }

  public override void DisconnectRagdoll()
  {
    // Separate the body parts for the ragdoll version.
    ragdollBase.transform.parent = null;
    // Setting the parent to null keeps world pose, so the parts separate in place and the order of
    // these lines does not matter.
    ragdollLeftWheelRack.transform.parent = null;
    ragdollRightWheelRack.transform.parent = null;
    ragdollSpine.transform.parent = null;
    ragdollBallHolder.transform.parent = null;
    ragdollNeck.transform.parent = null;
    ragdollHead.transform.parent = null;
  }

  public override void ConnectRagdoll()
  {
    // Connect the robot's body together for the ragdoll.
    ragdollBase.transform.parent = transform;
    // Each local position and rotation is written after its parent assignment, because the parent
    // setter keeps world pose. The base sits 0.1 above this object's origin.
    ragdollBase.transform.localPosition = new Vector3(0.0f, 0.1f, 0.0f);
    ragdollBase.transform.localEulerAngles = Vector3.zero;

    ragdollLeftWheelRack.transform.parent = ragdollBase.transform;
    // The wheel racks sit 0.62 to either side of the base.
    ragdollLeftWheelRack.transform.localPosition = new Vector3(-0.62f, 0.0f, 0.0f);
    ragdollLeftWheelRack.transform.localEulerAngles = Vector3.zero;

    ragdollRightWheelRack.transform.parent = ragdollBase.transform;
    ragdollRightWheelRack.transform.localPosition = new Vector3(0.62f, 0.0f, 0.0f);
    ragdollRightWheelRack.transform.localEulerAngles = Vector3.zero;

    ragdollSpine.transform.parent = ragdollBase.transform;
    // The spine shares the base's origin exactly. The ball holder and neck hang from the spine, so
    // their offsets are effectively measured from the base.
    ragdollSpine.transform.localPosition = Vector3.zero;
    ragdollSpine.transform.localEulerAngles = Vector3.zero;

    ragdollBallHolder.transform.parent = ragdollSpine.transform;
    // The ball holder sits 1.3 up and 0.1 forward on the spine.
    ragdollBallHolder.transform.localPosition = new Vector3(0.0f, 1.3f, 0.1f);
    ragdollBallHolder.transform.localEulerAngles = Vector3.zero;

    ragdollNeck.transform.parent = ragdollSpine.transform;
    // The neck sits 1.9 up the spine and the head 0.1 above the neck, which puts the head at 0.1 +
    // 0 + 1.9 + 0.1 = 2.1 above the origin.
    ragdollNeck.transform.localPosition = new Vector3(0.0f, 1.9f, 0.0f);
    ragdollNeck.transform.localEulerAngles = Vector3.zero;

    ragdollHead.transform.parent = ragdollNeck.transform;
    ragdollHead.transform.localPosition = new Vector3(0.0f, 0.1f, 0.0f);
    ragdollHead.transform.localEulerAngles = Vector3.zero;
  }

  public override void EnableRagdoll()
  {
    // Allow the ragdoll parts of the robot's body to be simulated under physics.
    ragdollBase.rigidbody.isKinematic = false;
    // Clearing isKinematic lets physics move each part.
    ragdollLeftWheelRack.rigidbody.isKinematic = false;
    ragdollRightWheelRack.rigidbody.isKinematic = false;
    ragdollSpine.rigidbody.isKinematic = false;
    ragdollBallHolder.rigidbody.isKinematic = false;
    ragdollNeck.rigidbody.isKinematic = false;
    ragdollHead.rigidbody.isKinematic = false;

    // Colliders are switched on and made solid so the loose parts collide rather than only
    // reporting overlaps.
    ragdollBase.collider.enabled = true;
    ragdollLeftWheelRack.collider.enabled = true;
    ragdollRightWheelRack.collider.enabled = true;
    ragdollSpine.collider.enabled = true;
    ragdollBallHolder.collider.enabled = true;
    ragdollNeck.collider.enabled = true;
    ragdollHead.collider.enabled = true;

    ragdollBase.collider.isTrigger = false;
    ragdollLeftWheelRack.collider.isTrigger = false;
    ragdollRightWheelRack.collider.isTrigger = false;
    ragdollSpine.collider.isTrigger = false;
    ragdollBallHolder.collider.isTrigger = false;
    ragdollNeck.collider.isTrigger = false;
    ragdollHead.collider.isTrigger = false;
  }

  public override void DisableRagdoll()
  {
    // Don't simulate the ragdoll parts under physics and make them triggers.
    ragdollBase.rigidbody.isKinematic = true;
    // Kinematic parts follow their transforms, so they move with the parents ConnectRagdoll
    // assigns.
    ragdollLeftWheelRack.rigidbody.isKinematic = true;
    ragdollRightWheelRack.rigidbody.isKinematic = true;
    ragdollSpine.rigidbody.isKinematic = true;
    ragdollBallHolder.rigidbody.isKinematic = true;
    ragdollNeck.rigidbody.isKinematic = true;
    ragdollHead.rigidbody.isKinematic = true;

    // Colliders are both disabled and set as triggers, so re-enabling one alone leaves it
    // non-solid until EnableRagdoll clears isTrigger.
    ragdollBase.collider.enabled = false;
    ragdollLeftWheelRack.collider.enabled = false;
    ragdollRightWheelRack.collider.enabled = false;
    ragdollSpine.collider.enabled = false;
    ragdollBallHolder.collider.enabled = false;
    ragdollNeck.collider.enabled = false;
    ragdollHead.collider.enabled = false;

    ragdollBase.collider.isTrigger = true;
    ragdollLeftWheelRack.collider.isTrigger = true;
    ragdollRightWheelRack.collider.isTrigger = true;
    ragdollSpine.collider.isTrigger = true;
    ragdollBallHolder.collider.isTrigger = true;
    ragdollNeck.collider.isTrigger = true;
    ragdollHead.collider.isTrigger = true;
  }

  public override GameObject GetEffectsObject()
  {
    // Returns the ball holder itself rather than a separate effects child. The path follows the
    // Base, Spine, Ball Holder nesting, so it resolves only while the parts are connected.
    return transform.Find("Base/Spine/Ball Holder").gameObject;
  }

  public override GameObject GetRightHandSpot()
  {
    // The hand spot is a named child of the ball holder, so it shares the same path and the same
    // need for the connected hierarchy.
    return transform.Find("Base/Spine/Ball Holder/Right Hand Spot").gameObject;
  }
}
