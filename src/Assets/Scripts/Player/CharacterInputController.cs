/*
 * Holds a movement direction, read from the left stick each physics step for human players or set
 * through AIInput for bots, which CharacterControllerPhysics multiplies by moveSpeed.
 * DisableControl makes GetCurrentInput return zero without clearing the stored direction. The
 * direction also drives the animation blend: its size, its angle from the player's right, and
 * whether it points forward.
 */
using UnityEngine;

public class CharacterInputController : MonoBehaviour {
    public float moveSpeed;

    private Player playerScript;
    private Vector3 input;
    private bool canControl = true;

    void Start() {
        playerScript = GetComponent<Player>();
        moveSpeed = playerScript.moveSpeed;
    }

    void FixedUpdate() {
        if (!playerScript.isAI) {
            input = new Vector3(OuyaExampleCommon.GetAxis(OuyaSDK.KeyEnum.AXIS_LSTICK_X, playerScript.ouyaPlayer), 0, OuyaExampleCommon.GetAxis(OuyaSDK.KeyEnum.AXIS_LSTICK_Y, playerScript.ouyaPlayer));
            // Stick input over magnitude 1 is cut to 1, and 0.2 or less counts as none: (0.1, 0,
            // 0.15), about 0.18, becomes zero.
            if (input.magnitude > 1.0f) {
                input.Normalize();
            } else if (input.magnitude <= 0.2f) {
                input = Vector3.zero;
            }
        }

        Vector3 current = GetCurrentInput();
        playerScript.animController.UpdateAnimationBlend(current.magnitude, Vector3.Angle(Vector3.Cross(Vector3.up, transform.forward), current), Vector3.Dot(transform.forward, current) >= 0);
    }

    public void AIInput(Vector3 direction) {
        input = direction;
    }

    public Vector3 GetCurrentInput() {
        return canControl ? input : Vector3.zero;
    }

    public void UpdateMoveSpeed(float speed, bool sprinting) {
        moveSpeed = speed;
    }

    public float GetMoveSpeed() {
        return moveSpeed;
    }

    public void EnableControl() {
        canControl = true;
    }

    public void DisableControl() {
        canControl = false;
    }
}
