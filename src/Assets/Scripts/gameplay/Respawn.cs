/*
 * Runs a player's respawn as a state machine. StartRespawn disables the collider and, if the
 * player has stock lives left, starts a Ragdolling countdown of GameStats.respawnDelay. When that
 * countdown ends, Update resets the ragdoll, places the player five units above its respawn point,
 * and restores the visuals and collider. The Rising state then ends once the player falls below y
 * 0.1 or after two seconds, snapping it to y 0 and calling Player.Respawn.
 */
using UnityEngine;

public class Respawn : MonoBehaviour {

    private enum RespawnState {
        Idle,
        Rising,
        Ragdolling
    }

    public GameObject robotRagdoll;
    private float respawnTimer;
    private Player playerScript;
    private RobotRagdoll robotRagdollScript;
    private RespawnState state;

    // Use this for initialization
    void Start() {
        robotRagdollScript = transform.Find("Robot").GetComponent<RobotRagdoll>();
        playerScript = GetComponent<Player>();
    }

    // Update is called once per frame
    void Update() {
        // While the game is paused, the timers don't run.
        if (Time.timeScale == 0) return;

        if (state == RespawnState.Ragdolling) {
            respawnTimer -= Time.deltaTime;
            if (respawnTimer < 0) {
                robotRagdollScript.DisableRagdoll();
                robotRagdollScript.ConnectRagdoll();
                transform.position = playerScript.respawnPoint + new Vector3(0, 5, 0);
                transform.Find("Visuals").gameObject.SetActive(true);
                state = RespawnState.Rising;
                respawnTimer = 2.0f;
                collider.enabled = true;
                // Clears leftover velocity so the fall from the raised position starts at rest.
                rigidbody.velocity = Vector3.zero;
            }
        }
        else if (state == RespawnState.Rising) {
            respawnTimer -= Time.deltaTime;
            if (transform.position.y < 0.1f || respawnTimer < 0) {
                transform.position = new Vector3(transform.position.x, 0, transform.position.z);
                state = RespawnState.Idle;
                playerScript.Respawn();
            }
        }
    }

    public void StartRespawn() {
        collider.enabled = false;

        // With zero lives left, the state is not changed, so no respawn is scheduled.
        if (playerScript.stockLives != 0) {
            state = RespawnState.Ragdolling;
            respawnTimer = GameStats.instance.respawnDelay;
        }
    }
}
