/*
 * Controls the ragdoll for a robot made of thirteen parts: a wheeled base, two stacked body
 * sections, shoulders, arms, a neck and a head. Each override of RobotRagdoll except the two
 * getters goes through all thirteen part references. ConnectRagdoll nests every part under Base 1,
 * which hangs from this object's transform. DisconnectRagdoll makes every part a scene root.
 * EnableRagdoll and DisableRagdoll switch the parts between solid physics bodies and kinematic,
 * collider-off triggers. ApplyDeathForce pushes the parts away from a point. The getters resolve
 * name paths that only exist while the connected hierarchy is in place.
 */
using UnityEngine;

public class Robot6Ragdoll : RobotRagdoll
{
  /// <summary>
  /// Each reference must hold a GameObject that has both a Rigidbody and a Collider, because every
  /// method below reads both with no null check.
  /// </summary>
  public GameObject ragdollBase1;
  public GameObject ragdollWheel1;
  public GameObject ragdollWheel2;
  public GameObject ragdollWheel3;
  public GameObject ragdollWheel4;
  public GameObject ragdollBase2;
  public GameObject ragdollBase3;
  public GameObject ragdollLeftShoulder;
  public GameObject ragdollRightShoulder;
  public GameObject ragdollLeftArm;
  public GameObject ragdollRightArm;
  public GameObject ragdollNeck;
  public GameObject ragdollHead;

  public override void ApplyDeathForce(Vector3 point, float magnitude)
  {
    // Each part gets 20 times magnitude as explosion force, centred on point, with a 3-unit
    // radius. Magnitude 1.5 gives 30, and a part further than 3 units from point gets nothing.
    // Force on a body that is still kinematic has no effect, so EnableRagdoll must have run for
    // the push to show.
    ragdollBase1.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollWheel1.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollWheel2.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollWheel3.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollWheel4.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollBase2.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollBase3.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollLeftShoulder.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollRightShoulder.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollLeftArm.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollRightArm.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollNeck.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
    ragdollHead.rigidbody.AddExplosionForce(20.0f * magnitude, point, 3.0f);
  }

  public override void DisconnectRagdoll()
  {
    // Separate the body parts for the ragdoll version.
    ragdollBase1.transform.parent = null;
    // A null parent keeps the part's world pose, so the robot holds its shape at the moment of
    // separation and the order of these lines makes no difference.
    ragdollWheel1.transform.parent = null;
    ragdollWheel2.transform.parent = null;
    ragdollWheel3.transform.parent = null;
    ragdollWheel4.transform.parent = null;
    ragdollBase2.transform.parent = null;
    ragdollBase3.transform.parent = null;
    ragdollLeftShoulder.transform.parent = null;
    ragdollRightShoulder.transform.parent = null;
    ragdollLeftArm.transform.parent = null;
    ragdollRightArm.transform.parent = null;
    ragdollNeck.transform.parent = null;
    ragdollHead.transform.parent = null;
  }

  public override void ConnectRagdoll()
  {
    // Connect the robot's body together for the ragdoll.
    ragdollBase1.transform.parent = transform;
    // Base 1 is the root of the whole chain, 0.25 above this object's origin. Every position below
    // is relative to its new parent, which is why each one is written after its parent assignment.
    ragdollBase1.transform.localPosition = new Vector3(0.0f, 0.25f, 0.0f);
    ragdollBase1.transform.localEulerAngles = Vector3.zero;

    ragdollWheel1.transform.parent = ragdollBase1.transform;
    // The four wheels sit at the corners (plus or minus 0.4, plus or minus 0.4) of Base 1, and
    // 0.18 below it. Their centres therefore end up 0.25 - 0.18 = 0.07 above this object's origin.
    ragdollWheel1.transform.localPosition = new Vector3(-0.4f, -0.18f, -0.4f);
    ragdollWheel1.transform.localEulerAngles = Vector3.zero;

    ragdollWheel2.transform.parent = ragdollBase1.transform;
    ragdollWheel2.transform.localPosition = new Vector3(0.4f, -0.18f, -0.4f);
    ragdollWheel2.transform.localEulerAngles = Vector3.zero;

    ragdollWheel3.transform.parent = ragdollBase1.transform;
    ragdollWheel3.transform.localPosition = new Vector3(-0.4f, -0.18f, 0.4f);
    ragdollWheel3.transform.localEulerAngles = Vector3.zero;

    ragdollWheel4.transform.parent = ragdollBase1.transform;
    ragdollWheel4.transform.localPosition = new Vector3(0.4f, -0.18f, 0.4f);
    ragdollWheel4.transform.localEulerAngles = Vector3.zero;

    ragdollBase2.transform.parent = ragdollBase1.transform;
    // The body sections stack: Base 2 is 0.5 above Base 1, and Base 3 is 0.7 above Base 2. That
    // puts Base 3 at 0.25 + 0.5 + 0.7 = 1.45 above the origin.
    ragdollBase2.transform.localPosition = new Vector3(0.0f, 0.5f, 0.0f);
    ragdollBase2.transform.localEulerAngles = Vector3.zero;

    ragdollBase3.transform.parent = ragdollBase2.transform;
    ragdollBase3.transform.localPosition = new Vector3(0.0f, 0.7f, 0.0f);
    ragdollBase3.transform.localEulerAngles = Vector3.zero;

    ragdollLeftShoulder.transform.parent = ragdollBase3.transform;
    // The shoulders sit 0.4 to either side of Base 3's centre, 0.09 up and 0.1 forward.
    ragdollLeftShoulder.transform.localPosition = new Vector3(-0.4f, 0.09f, 0.1f);
    ragdollLeftShoulder.transform.localEulerAngles = Vector3.zero;

    ragdollRightShoulder.transform.parent = ragdollBase3.transform;
    ragdollRightShoulder.transform.localPosition = new Vector3(0.4f, 0.09f, 0.1f);
    ragdollRightShoulder.transform.localEulerAngles = Vector3.zero;

    ragdollLeftArm.transform.parent = ragdollLeftShoulder.transform.Find("Left Shoulder Joint");
    // Each arm hangs 0.275 below a child of its shoulder found by name. The shoulder's hierarchy
    // must therefore contain a child named exactly "Left Shoulder Joint", or "Right Shoulder
    // Joint" on the other side.
    ragdollLeftArm.transform.localPosition = new Vector3(0.0f, -0.275f, 0.0f);
    ragdollLeftArm.transform.localEulerAngles = Vector3.zero;

    ragdollRightArm.transform.parent = ragdollRightShoulder.transform.Find("Right Shoulder Joint");
    ragdollRightArm.transform.localPosition = new Vector3(0.0f, -0.275f, 0.0f);
    ragdollRightArm.transform.localEulerAngles = Vector3.zero;

    ragdollNeck.transform.parent = ragdollBase3.transform;
    // The neck sits 0.45 above Base 3 and the head another 0.1 above the neck. That gives a head
    // height of 0.25 + 0.5 + 0.7 + 0.45 + 0.1 = 2.0 above the origin.
    ragdollNeck.transform.localPosition = new Vector3(0.0f, 0.45f, 0.0f);
    ragdollNeck.transform.localEulerAngles = Vector3.zero;

    ragdollHead.transform.parent = ragdollNeck.transform;
    ragdollHead.transform.localPosition = new Vector3(0.0f, 0.1f, 0.0f);
    ragdollHead.transform.localEulerAngles = Vector3.zero;
  }

  public override void EnableRagdoll()
  {
    // Allow the ragdoll parts of the robot's body to be simulated under physics.
    ragdollBase1.rigidbody.isKinematic = false;
    // Clearing isKinematic hands each part over to the physics engine.
    ragdollWheel1.rigidbody.isKinematic = false;
    ragdollWheel2.rigidbody.isKinematic = false;
    ragdollWheel3.rigidbody.isKinematic = false;
    ragdollWheel4.rigidbody.isKinematic = false;
    ragdollBase2.rigidbody.isKinematic = false;
    ragdollBase3.rigidbody.isKinematic = false;
    ragdollLeftShoulder.rigidbody.isKinematic = false;
    ragdollRightShoulder.rigidbody.isKinematic = false;
    ragdollLeftArm.rigidbody.isKinematic = false;
    ragdollRightArm.rigidbody.isKinematic = false;
    ragdollNeck.rigidbody.isKinematic = false;
    ragdollHead.rigidbody.isKinematic = false;

    // Colliders are turned on and made solid, so the loose parts land on and bump into the world
    // instead of passing through it.
    ragdollBase1.collider.enabled = true;
    ragdollWheel1.collider.enabled = true;
    ragdollWheel2.collider.enabled = true;
    ragdollWheel3.collider.enabled = true;
    ragdollWheel4.collider.enabled = true;
    ragdollBase2.collider.enabled = true;
    ragdollBase3.collider.enabled = true;
    ragdollLeftShoulder.collider.enabled = true;
    ragdollRightShoulder.collider.enabled = true;
    ragdollLeftArm.collider.enabled = true;
    ragdollRightArm.collider.enabled = true;
    ragdollNeck.collider.enabled = true;
    ragdollHead.collider.enabled = true;

    ragdollBase1.collider.isTrigger = false;
    ragdollWheel1.collider.isTrigger = false;
    ragdollWheel2.collider.isTrigger = false;
    ragdollWheel3.collider.isTrigger = false;
    ragdollWheel4.collider.isTrigger = false;
    ragdollBase2.collider.isTrigger = false;
    ragdollBase3.collider.isTrigger = false;
    ragdollLeftShoulder.collider.isTrigger = false;
    ragdollRightShoulder.collider.isTrigger = false;
    ragdollLeftArm.collider.isTrigger = false;
    ragdollRightArm.collider.isTrigger = false;
    ragdollNeck.collider.isTrigger = false;
    ragdollHead.collider.isTrigger = false;
  }

  public override void DisableRagdoll()
  {
    // Don't simulate the ragdoll parts under physics and make them triggers.
    ragdollBase1.rigidbody.isKinematic = true;
    // Kinematic parts follow their transforms and ignore forces, so they move with whatever parent
    // ConnectRagdoll gives them.
    ragdollWheel1.rigidbody.isKinematic = true;
    ragdollWheel2.rigidbody.isKinematic = true;
    ragdollWheel3.rigidbody.isKinematic = true;
    ragdollWheel4.rigidbody.isKinematic = true;
    ragdollBase2.rigidbody.isKinematic = true;
    ragdollBase3.rigidbody.isKinematic = true;
    ragdollLeftShoulder.rigidbody.isKinematic = true;
    ragdollRightShoulder.rigidbody.isKinematic = true;
    ragdollLeftArm.rigidbody.isKinematic = true;
    ragdollRightArm.rigidbody.isKinematic = true;
    ragdollNeck.rigidbody.isKinematic = true;
    ragdollHead.rigidbody.isKinematic = true;

    // Colliders are disabled and also set as triggers. Re-enabling one later does not make it
    // solid again unless EnableRagdoll also clears isTrigger.
    ragdollBase1.collider.enabled = false;
    ragdollWheel1.collider.enabled = false;
    ragdollWheel2.collider.enabled = false;
    ragdollWheel3.collider.enabled = false;
    ragdollWheel4.collider.enabled = false;
    ragdollBase2.collider.enabled = false;
    ragdollBase3.collider.enabled = false;
    ragdollLeftShoulder.collider.enabled = false;
    ragdollRightShoulder.collider.enabled = false;
    ragdollLeftArm.collider.enabled = false;
    ragdollRightArm.collider.enabled = false;
    ragdollNeck.collider.enabled = false;
    ragdollHead.collider.enabled = false;

    ragdollBase1.collider.isTrigger = true;
    ragdollWheel1.collider.isTrigger = true;
    ragdollWheel2.collider.isTrigger = true;
    ragdollWheel3.collider.isTrigger = true;
    ragdollWheel4.collider.isTrigger = true;
    ragdollBase2.collider.isTrigger = true;
    ragdollBase3.collider.isTrigger = true;
    ragdollLeftShoulder.collider.isTrigger = true;
    ragdollRightShoulder.collider.isTrigger = true;
    ragdollLeftArm.collider.isTrigger = true;
    ragdollRightArm.collider.isTrigger = true;
    ragdollNeck.collider.isTrigger = true;
    ragdollHead.collider.isTrigger = true;
  }

  public override GameObject GetEffectsObject()
  {
    // Name path relative to this object, running through the Base 1, Base 2 and Base 3 nesting
    // built by ConnectRagdoll. It resolves only while the parts are connected.
    return transform.Find("Base 1/Base 2/Base 3/Effects").gameObject;
  }

  public override GameObject GetRightHandSpot()
  {
    // Goes from Base 3 down the right shoulder, its named joint and the arm to reach the arm's
    // child named Right Hand Spot.
    return transform.Find("Base 1/Base 2/Base 3/Right Shoulder/Right Shoulder Joint/Right Arm/Right Hand Spot").gameObject;
  }
}
