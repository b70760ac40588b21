/*
 * Each physics step sets the body's horizontal velocity to input direction times move speed plus
 * knockback, keeps its vertical velocity, then lets the knockback that AddForce piles up decay
 * toward zero.
 */
using UnityEngine;

public class CharacterControllerPhysics : MonoBehaviour {
    private CharacterInputController inputController;
    private Vector3 knockback;

    void Start() {
        inputController = GetComponent<CharacterInputController>();
    }

    void FixedUpdate() {
        Vector3 move = inputController.GetCurrentInput() * inputController.GetMoveSpeed() + knockback;
        rigidbody.velocity = new Vector3(move.x, rigidbody.velocity.y, move.z);
        // Knockback keeps 1 - 10 × fixedDeltaTime of itself each step: at 0.02 s, 80%.
        knockback = Vector3.Lerp(knockback, Vector3.zero, Time.fixedDeltaTime * 10f);
    }

    public void AddForce(Vector3 force) {
        knockback += new Vector3(force.x, 0, force.z) * GameStats.instance.forceMultiplier;
    }
}
