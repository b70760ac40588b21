/*
 * Drives a robot built from thirteen physics parts (a base, six bars, neck, head, shoulder, two
 * arms and a propeller) that can act as one animated body or fall apart as a ragdoll. Each
 * override applies the same step to all thirteen parts. DisableRagdoll and EnableRagdoll switch
 * them between kinematic with trigger colliders off and physics-driven with solid colliders.
 * DisconnectRagdoll unparents them, ConnectRagdoll rebuilds the hierarchy under this transform
 * with fixed local poses, and ApplyDeathForce pushes them away from a point. The two Get methods
 * look up children by path under this transform.
 */
using UnityEngine;

public class Robot1Ragdoll : RobotRagdoll {

    public GameObject ragdollBase;
    /// <summary>
    /// Each of these needs a Rigidbody and a Collider, since every method below dereferences them
    /// without checks.
    /// </summary>
    public GameObject ragdollBar1, ragdollBar2, ragdollBar3, ragdollBar4, ragdollBar5, ragdollBar6, ragdollNeck, ragdollHead, ragdollShoulder, ragdollLeftArm, ragdollRightArm, ragdollPropeller;

    /// <summary>
    /// Scales magnitude by 20 and uses a 3 unit radius, so magnitude 2 gives a force of 40. Unity
    /// reduces that force with distance and withholds it from bodies beyond 3 units. Kinematic
    /// bodies ignore forces, so this only moves parts after EnableRagdoll has cleared isKinematic.
    /// </summary>
    public override void ApplyDeathForce(Vector3 point, float magnitude) {
        ragdollBase.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
        ragdollBar1.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
        ragdollBar2.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
        ragdollBar3.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
        ragdollBar4.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
        ragdollBar5.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
        ragdollBar6.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
        ragdollNeck.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
        ragdollHead.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
        ragdollShoulder.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
        ragdollLeftArm.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
        ragdollRightArm.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
        ragdollPropeller.rigidbody.AddExplosionForce(20 * magnitude, point, 3);
    }

    /// <summary>
    /// Clearing the parent keeps each part's world pose, so the parts stay where they are but no
    /// longer follow this transform or each other.
    /// </summary>
    public override void DisconnectRagdoll() {
        ragdollBase.transform.parent = null;
        ragdollBar1.transform.parent = null;
        ragdollBar2.transform.parent = null;
        ragdollBar3.transform.parent = null;
        ragdollBar4.transform.parent = null;
        ragdollBar5.transform.parent = null;
        ragdollBar6.transform.parent = null;
        ragdollNeck.transform.parent = null;
        ragdollHead.transform.parent = null;
        ragdollShoulder.transform.parent = null;
        ragdollLeftArm.transform.parent = null;
        ragdollRightArm.transform.parent = null;
        ragdollPropeller.transform.parent = null;
    }

    /// <summary>
    /// The base is attached first because the bars are found under its Bars child. The neck comes
    /// before the head and shoulder that hang from it, and the shoulder before the arms, which look
    /// up its joint children. Reparenting keeps world pose, so each part's local position and
    /// rotation are reset explicitly afterwards.
    /// </summary>
    public override void ConnectRagdoll() {
        ragdollBase.transform.parent = transform;
        ragdollBase.transform.localPosition = new Vector3(0, 1, 0);
        ragdollBase.transform.localEulerAngles = Vector3.zero;

        // Find searches only direct children of the base by name; if none is called Bars it
        // returns null and the bars become root objects.
        Transform bars = ragdollBase.transform.Find("Bars");
        ragdollBar1.transform.parent = bars;
        // The six bars sit on a ring of radius 0.22, spaced 60 degrees apart: 0.22 times cos 60 is
        // 0.11 and 0.22 times sin 60 is about 0.1905.
        ragdollBar1.transform.localPosition = new Vector3(-0.22f, 0, 0);
        ragdollBar1.transform.localEulerAngles = Vector3.zero;
        ragdollBar2.transform.parent = bars;
        ragdollBar2.transform.localPosition = new Vector3(0.22f, 0, 0);
        ragdollBar2.transform.localEulerAngles = Vector3.zero;
        ragdollBar3.transform.parent = bars;
        ragdollBar3.transform.localPosition = new Vector3(-0.11f, 0, -0.1905f);
        ragdollBar3.transform.localEulerAngles = Vector3.zero;
        ragdollBar4.transform.parent = bars;
        ragdollBar4.transform.localPosition = new Vector3(-0.11f, 0, 0.1905f);
        ragdollBar4.transform.localEulerAngles = Vector3.zero;
        ragdollBar5.transform.parent = bars;
        ragdollBar5.transform.localPosition = new Vector3(0.11f, 0, 0.1905f);
        ragdollBar5.transform.localEulerAngles = Vector3.zero;
        ragdollBar6.transform.parent = bars;
        ragdollBar6.transform.localPosition = new Vector3(0.11f, 0, -0.1905f);
        ragdollBar6.transform.localEulerAngles = Vector3.zero;

        ragdollNeck.transform.parent = ragdollBase.transform;
        // The neck sits 0.9 above the base, and the head 0.6 and the shoulder 0.2 above the neck.
        ragdollNeck.transform.localPosition = new Vector3(0, 1f * 0.9f, 0);
        ragdollNeck.transform.localEulerAngles = Vector3.zero;
        ragdollHead.transform.parent = ragdollNeck.transform;
        ragdollHead.transform.localPosition = new Vector3(0, 1f * 0.6f, 0);
        ragdollHead.transform.localEulerAngles = Vector3.zero;
        ragdollShoulder.transform.parent = ragdollNeck.transform;
        ragdollShoulder.transform.localPosition = new Vector3(0, 1f * 0.2f, 0);
        ragdollShoulder.transform.localEulerAngles = Vector3.zero;
        // The arms sit exactly on the named shoulder joint children, with zero offset and
        // rotation.
        ragdollLeftArm.transform.parent = ragdollShoulder.transform.Find("Left Shoulder Joint");
        ragdollLeftArm.transform.localPosition = Vector3.zero;
        ragdollLeftArm.transform.localEulerAngles = Vector3.zero;
        ragdollRightArm.transform.parent = ragdollShoulder.transform.Find("Right Shoulder Joint");
        ragdollRightArm.transform.localPosition = Vector3.zero;
        ragdollRightArm.transform.localEulerAngles = Vector3.zero;

        ragdollPropeller.transform.parent = ragdollBase.transform;
        ragdollPropeller.transform.localPosition = Vector3.zero;
        ragdollPropeller.transform.localEulerAngles = Vector3.zero;
    }

    /// <summary>
    /// Hands the parts to physics: bodies become non-kinematic, colliders are enabled, and
    /// isTrigger is off so the parts collide solidly instead of only reporting overlaps.
    /// </summary>
    public override void EnableRagdoll() {
        ragdollBase.rigidbody.isKinematic = false;
        ragdollBar1.rigidbody.isKinematic = false;
        ragdollBar2.rigidbody.isKinematic = false;
        ragdollBar3.rigidbody.isKinematic = false;
        ragdollBar4.rigidbody.isKinematic = false;
        ragdollBar5.rigidbody.isKinematic = false;
        ragdollBar6.rigidbody.isKinematic = false;
        ragdollNeck.rigidbody.isKinematic = false;
        ragdollHead.rigidbody.isKinematic = false;
        ragdollShoulder.rigidbody.isKinematic = false;
        ragdollLeftArm.rigidbody.isKinematic = false;
        ragdollRightArm.rigidbody.isKinematic = false;
        ragdollPropeller.rigidbody.isKinematic = false;

        ragdollBase.collider.enabled = true;
        ragdollBar1.collider.enabled = true;
        ragdollBar2.collider.enabled = true;
        ragdollBar3.collider.enabled = true;
        ragdollBar4.collider.enabled = true;
        ragdollBar5.collider.enabled = true;
        ragdollBar6.collider.enabled = true;
        ragdollNeck.collider.enabled = true;
        ragdollHead.collider.enabled = true;
        ragdollShoulder.collider.enabled = true;
        ragdollLeftArm.collider.enabled = true;
        ragdollRightArm.collider.enabled = true;
        ragdollPropeller.collider.enabled = true;

        ragdollBase.collider.isTrigger = false;
        ragdollBar1.collider.isTrigger = false;
        ragdollBar2.collider.isTrigger = false;
        ragdollBar3.collider.isTrigger = false;
        ragdollBar4.collider.isTrigger = false;
        ragdollBar5.collider.isTrigger = false;
        ragdollBar6.collider.isTrigger = false;
        ragdollNeck.collider.isTrigger = false;
        ragdollHead.collider.isTrigger = false;
        ragdollShoulder.collider.isTrigger = false;
        ragdollLeftArm.collider.isTrigger = false;
        ragdollRightArm.collider.isTrigger = false;
        ragdollPropeller.collider.isTrigger = false;
    }

    /// <summary>
    /// Reverses EnableRagdoll: bodies become kinematic so physics no longer moves them, and
    /// colliders are turned off and set to triggers.
    /// </summary>
    public override void DisableRagdoll() {
        ragdollBase.rigidbody.isKinematic = true;
        ragdollBar1.rigidbody.isKinematic = true;
        ragdollBar2.rigidbody.isKinematic = true;
        ragdollBar3.rigidbody.isKinematic = true;
        ragdollBar4.rigidbody.isKinematic = true;
        ragdollBar5.rigidbody.isKinematic = true;
        ragdollBar6.rigidbody.isKinematic = true;
        ragdollNeck.rigidbody.isKinematic = true;
        ragdollHead.rigidbody.isKinematic = true;
        ragdollShoulder.rigidbody.isKinematic = true;
        ragdollLeftArm.rigidbody.isKinematic = true;
        ragdollRightArm.rigidbody.isKinematic = true;
        ragdollPropeller.rigidbody.isKinematic = true;

        ragdollBase.collider.enabled = false;
        ragdollBar1.collider.enabled = false;
        ragdollBar2.collider.enabled = false;
        ragdollBar3.collider.enabled = false;
        ragdollBar4.collider.enabled = false;
        ragdollBar5.collider.enabled = false;
        ragdollBar6.collider.enabled = false;
        ragdollNeck.collider.enabled = false;
        ragdollHead.collider.enabled = false;
        ragdollShoulder.collider.enabled = false;
        ragdollLeftArm.collider.enabled = false;
        ragdollRightArm.collider.enabled = false;
        ragdollPropeller.collider.enabled = false;

        ragdollBase.collider.isTrigger = true;
        ragdollBar1.collider.isTrigger = true;
        ragdollBar2.collider.isTrigger = true;
        ragdollBar3.collider.isTrigger = true;
        ragdollBar4.collider.isTrigger = true;
        ragdollBar5.collider.isTrigger = true;
        ragdollBar6.collider.isTrigger = true;
        ragdollNeck.collider.isTrigger = true;
        ragdollHead.collider.isTrigger = true;
        ragdollShoulder.collider.isTrigger = true;
        ragdollLeftArm.collider.isTrigger = true;
        ragdollRightArm.collider.isTrigger = true;
        ragdollPropeller.collider.isTrigger = true;
    }

    /// <summary>
    /// These path lookups are relative to this transform, so they only resolve while the base is
    /// connected; after DisconnectRagdoll, Find returns null and reading gameObject throws
    /// NullReferenceException.
    /// </summary>
    public override GameObject GetEffectsObject() {
        return transform.Find("Base/Effects").gameObject;
    }

    public override GameObject GetRightHandSpot() {
        return transform.Find("Base/Neck/Shoulders/Right Shoulder Joint/Right Arm/Right Hand Spot").gameObject;
    }
}
