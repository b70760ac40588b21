/*
 * Controls the ragdoll for a robot made of twelve parts that stand on a roller. Each method
 * overrides RobotRagdoll. The four state methods and ApplyDeathForce each go through all twelve
 * part references in turn. ConnectRagdoll builds a parent chain from this object's transform out
 * to the head, using fixed local offsets. DisconnectRagdoll makes every part a scene root.
 * EnableRagdoll and DisableRagdoll switch the parts between solid, physics-driven bodies and
 * kinematic bodies whose colliders are off and set as triggers. The two getters find named
 * children by path, so they depend on the connected hierarchy being in place.
 */
using UnityEngine;

public class Robot5Ragdoll : RobotRagdoll
{
  /// <summary>
  /// Each reference must hold a GameObject that has both a Rigidbody and a Collider, because the
  /// methods below read both with no null check.
  /// </summary>
  public GameObject ragdollRoller;
  public GameObject ragdollLeftSupport;
  public GameObject ragdollRightSupport;
  public GameObject ragdollLowerBrace;
  public GameObject ragdollUpperBrace;
  public GameObject ragdollLeftShoulder;
  public GameObject ragdollRightShoulder;
  public GameObject ragdollLeftArm;
  public GameObject ragdollRightArm;
  public GameObject ragdollNeckBase;
  public GameObject ragdollNeck;
  public GameObject ragdollHead;

  public override void ApplyDeathForce(Vector3 point, float magnitude)
  {
    // Each part gets an explosion push of 20 times magnitude, centred on point, with a 3-unit
    // radius. For magnitude 2 the force is 40, and a part more than 3 units from point gets no
    // push. Kinematic bodies ignore added force, so the push has an effect only after
    // EnableRagdoll has cleared isKinematic.
    ragdollRoller.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollLeftSupport.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollRightSupport.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollLowerBrace.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollUpperBrace.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollLeftShoulder.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollRightShoulder.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollLeftArm.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollRightArm.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollNeckBase.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollNeck.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollHead.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
  }

  public override void DisconnectRagdoll()
  {
    // Separate the body parts for the ragdoll version.
    ragdollRoller.transform.parent = null;
    // Setting the parent to null keeps each part's world position and rotation. The body stays
    // where it stood while every part becomes an independent root, which is also why the order of
    // these lines makes no difference.
    ragdollLeftSupport.transform.parent = null;
    ragdollRightSupport.transform.parent = null;
    ragdollLowerBrace.transform.parent = null;
    ragdollUpperBrace.transform.parent = null;
    ragdollLeftShoulder.transform.parent = null;
    ragdollRightShoulder.transform.parent = null;
    ragdollLeftArm.transform.parent = null;
    ragdollRightArm.transform.parent = null;
    ragdollNeckBase.transform.parent = null;
    ragdollNeck.transform.parent = null;
    ragdollHead.transform.parent = null;
  }

  public override void ConnectRagdoll()
  {
    // Connect the robot's body together for the ragdoll.
    ragdollRoller.transform.parent = transform;
    // Assigning a parent keeps the part's world pose. The local position and rotation are
    // therefore written after each parent assignment, so the part snaps onto its new parent. The
    // roller sits 0.1 above this object's origin.
    ragdollRoller.transform.localPosition = new Vector3(0.0f, 0.1f, 0.0f);
    ragdollRoller.transform.localEulerAngles = Vector3.zero;

    // The supports hang 0.4 to either side of the roller. With the roller at (0, 0.1, 0) in this
    // object's space, the left support lands at (-0.4, 0.1, 0).
    ragdollLeftSupport.transform.parent = ragdollRoller.transform;
    ragdollLeftSupport.transform.localPosition = new Vector3(-0.4f, 0.0f, 0.0f);
    ragdollLeftSupport.transform.localEulerAngles = Vector3.zero;

    ragdollRightSupport.transform.parent = ragdollRoller.transform;
    ragdollRightSupport.transform.localPosition = new Vector3(0.4f, 0.0f, 0.0f);
    ragdollRightSupport.transform.localEulerAngles = Vector3.zero;

    // The two braces hang from different supports. The lower brace is 0.5 up the left support and
    // the upper brace is 1.075 up the right support.
    ragdollLowerBrace.transform.parent = ragdollLeftSupport.transform;
    ragdollLowerBrace.transform.localPosition = new Vector3(0.0f, 0.5f, 0.0f);
    ragdollLowerBrace.transform.localEulerAngles = Vector3.zero;

    ragdollUpperBrace.transform.parent = ragdollRightSupport.transform;
    ragdollUpperBrace.transform.localPosition = new Vector3(0.0f, 1.075f, 0.0f);
    ragdollUpperBrace.transform.localEulerAngles = Vector3.zero;

    // The shoulders sit 1.5 up each support and 0.025 further outward, so the left shoulder ends
    // up 0.425 left of the roller's centre.
    ragdollLeftShoulder.transform.parent = ragdollLeftSupport.transform;
    ragdollLeftShoulder.transform.localPosition = new Vector3(-0.025f, 1.5f, 0.0f);
    ragdollLeftShoulder.transform.localEulerAngles = Vector3.zero;

    ragdollRightShoulder.transform.parent = ragdollRightSupport.transform;
    ragdollRightShoulder.transform.localPosition = new Vector3(0.025f, 1.5f, 0.0f);
    ragdollRightShoulder.transform.localEulerAngles = Vector3.zero;

    // Each arm hangs 0.3 below a child of its shoulder that is looked up by name. The shoulder's
    // own hierarchy must therefore contain a child named exactly "Left Shoulder Joint", or "Right
    // Shoulder Joint" on the other side.
    ragdollLeftArm.transform.parent = ragdollLeftShoulder.transform.Find("Left Shoulder Joint");
    ragdollLeftArm.transform.localPosition = new Vector3(0.0f, -0.3f, 0.0f);
    ragdollLeftArm.transform.localEulerAngles = Vector3.zero;

    ragdollRightArm.transform.parent = ragdollRightShoulder.transform.Find("Right Shoulder Joint");
    ragdollRightArm.transform.localPosition = new Vector3(0.0f, -0.3f, 0.0f);
    ragdollRightArm.transform.localEulerAngles = Vector3.zero;

    // The neck base is parented to the left support but offset 0.4 to the right. This cancels the
    // support's -0.4 and centres the neck base over the roller, 1.5 above the support.
    ragdollNeckBase.transform.parent = ragdollLeftSupport.transform;
    ragdollNeckBase.transform.localPosition = new Vector3(0.4f, 1.5f, 0.0f);
    ragdollNeckBase.transform.localEulerAngles = Vector3.zero;

    // The neck sits exactly on the neck base, with no offset.
    ragdollNeck.transform.parent = ragdollNeckBase.transform;
    ragdollNeck.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
    ragdollNeck.transform.localEulerAngles = Vector3.zero;

    // The head sits 0.6 above the neck, which puts it at 0.1 + 1.5 + 0 + 0.6 = 2.2 above this
    // object's origin.
    ragdollHead.transform.parent = ragdollNeck.transform;
    ragdollHead.transform.localPosition = new Vector3(0.0f, 0.6f, 0.0f);
    ragdollHead.transform.localEulerAngles = Vector3.zero;
  }

  public override void EnableRagdoll()
  {
    // Allow the ragdoll parts of the robot's body to be simulated under physics.
    ragdollRoller.rigidbody.isKinematic = false;
    // Once non-kinematic, each part is moved by gravity, forces and collisions rather than by its
    // transform.
    ragdollLeftSupport.rigidbody.isKinematic = false;
    ragdollRightSupport.rigidbody.isKinematic = false;
    ragdollLowerBrace.rigidbody.isKinematic = false;
    ragdollUpperBrace.rigidbody.isKinematic = false;
    ragdollLeftShoulder.rigidbody.isKinematic = false;
    ragdollRightShoulder.rigidbody.isKinematic = false;
    ragdollLeftArm.rigidbody.isKinematic = false;
    ragdollRightArm.rigidbody.isKinematic = false;
    ragdollNeckBase.rigidbody.isKinematic = false;
    ragdollNeck.rigidbody.isKinematic = false;
    ragdollHead.rigidbody.isKinematic = false;

    // Colliders are switched on and set as non-triggers, so the freed parts physically collide
    // rather than only reporting overlaps.
    ragdollRoller.collider.enabled = true;
    ragdollLeftSupport.collider.enabled = true;
    ragdollRightSupport.collider.enabled = true;
    ragdollLowerBrace.collider.enabled = true;
    ragdollUpperBrace.collider.enabled = true;
    ragdollLeftShoulder.collider.enabled = true;
    ragdollRightShoulder.collider.enabled = true;
    ragdollLeftArm.collider.enabled = true;
    ragdollRightArm.collider.enabled = true;
    ragdollNeckBase.collider.enabled = true;
    ragdollNeck.collider.enabled = true;
    ragdollHead.collider.enabled = true;

    ragdollRoller.collider.isTrigger = false;
    ragdollLeftSupport.collider.isTrigger = false;
    ragdollRightSupport.collider.isTrigger = false;
    ragdollLowerBrace.collider.isTrigger = false;
    ragdollUpperBrace.collider.isTrigger = false;
    ragdollLeftShoulder.collider.isTrigger = false;
    ragdollRightShoulder.collider.isTrigger = false;
    ragdollLeftArm.collider.isTrigger = false;
    ragdollRightArm.collider.isTrigger = false;
    ragdollNeckBase.collider.isTrigger = false;
    ragdollNeck.collider.isTrigger = false;
    ragdollHead.collider.isTrigger = false;
  }

  public override void DisableRagdoll()
  {
    // Don't simulate the ragdoll parts under physics and make them triggers.
    ragdollRoller.rigidbody.isKinematic = true;
    // Kinematic bodies are not moved by physics and follow their transforms, so the reparenting in
    // ConnectRagdoll carries them along.
    ragdollLeftSupport.rigidbody.isKinematic = true;
    ragdollRightSupport.rigidbody.isKinematic = true;
    ragdollLowerBrace.rigidbody.isKinematic = true;
    ragdollUpperBrace.rigidbody.isKinematic = true;
    ragdollLeftShoulder.rigidbody.isKinematic = true;
    ragdollRightShoulder.rigidbody.isKinematic = true;
    ragdollLeftArm.rigidbody.isKinematic = true;
    ragdollRightArm.rigidbody.isKinematic = true;
    ragdollNeckBase.rigidbody.isKinematic = true;
    ragdollNeck.rigidbody.isKinematic = true;
    ragdollHead.rigidbody.isKinematic = true;

    // Colliders are both disabled and marked as triggers. Re-enabling a collider on its own
    // therefore leaves it non-solid until EnableRagdoll also clears isTrigger.
    ragdollRoller.collider.enabled = false;
    ragdollLeftSupport.collider.enabled = false;
    ragdollRightSupport.collider.enabled = false;
    ragdollLowerBrace.collider.enabled = false;
    ragdollUpperBrace.collider.enabled = false;
    ragdollLeftShoulder.collider.enabled = false;
    ragdollRightShoulder.collider.enabled = false;
    ragdollLeftArm.collider.enabled = false;
    ragdollRightArm.collider.enabled = false;
    ragdollNeckBase.collider.enabled = false;
    ragdollNeck.collider.enabled = false;
    ragdollHead.collider.enabled = false;

    ragdollRoller.collider.isTrigger = true;
    ragdollLeftSupport.collider.isTrigger = true;
    ragdollRightSupport.collider.isTrigger = true;
    ragdollLowerBrace.collider.isTrigger = true;
    ragdollUpperBrace.collider.isTrigger = true;
    ragdollLeftShoulder.collider.isTrigger = true;
    ragdollRightShoulder.collider.isTrigger = true;
    ragdollLeftArm.collider.isTrigger = true;
    ragdollRightArm.collider.isTrigger = true;
    ragdollNeckBase.collider.isTrigger = true;
    ragdollNeck.collider.isTrigger = true;
    ragdollHead.collider.isTrigger = true;
  }

  public override GameObject GetEffectsObject()
  {
    // The path is relative to this object and goes by GameObject names, following the Roller to
    // Left Support chain that ConnectRagdoll builds. After DisconnectRagdoll clears the parents,
    // the path no longer leads to the object.
    return transform.Find("Roller/Left Support/Effects").gameObject;
  }

  public override GameObject GetRightHandSpot()
  {
    // Follows the right side of the connected chain (roller, right support, shoulder, its named
    // joint, then the arm) to reach the arm's child named Right Hand Spot.
    return transform.Find("Roller/Right Support/Right Shoulder/Right Shoulder Joint/Right Arm/Right Hand Spot").gameObject;
  }
}
