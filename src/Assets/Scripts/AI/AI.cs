/*
 * Runs the per-physics-step decisions for a computer-controlled player. Each step it makes sure a
 * ball-fetch or enemy-chase move node is queued through AIMove and AIActions, and on randomized
 * cooldowns it asks the offensive ability, the defensive ability and the powerup logic to act.
 * Start must run first: it adds and initializes the AILook, AIMove and AIActions components and
 * caches the Player and ability components that FixedUpdate reads. AIDirector starts IncomingBall
 * as a coroutine when an opponent throws, and that coroutine may queue a sideways dodge node. The
 * contested-object and spawned-powerup lists are shared with AIActions, which reads and trims
 * them.
 */
using UnityEngine;
using System.Collections;

public class AI : MonoBehaviour
{
    /// <summary>
    /// Base delay in seconds between ability considerations, and also the arrival time below which
    /// IncomingBall gives up on dodging.
    /// </summary>
    public const float REACTION_TIME = 0.2f; // higher is more tolerant/less reactive
    /// <summary>
    /// Upper bound of the random extra seconds added to each consideration delay; AIActions also
    /// uses it as the minimum gap between attack considerations.
    /// </summary>
    public const float REACTION_TIME_VARIANCE = 0.25f; // adds a deviation to the reaction time
    public Player playerScript;
    public AILook aiLook;
    public AIMove aiMove;
    public AIActions aiActions;
    public Player[] enemies;
    public OffensiveAbility offensiveAbility;
    public DefensiveAbility defensiveAbility;
    /// <summary>
    /// Snapshot of enemy positions, indexed like enemies; AIActions.IsObjectContested compares it
    /// with current positions to judge whether an enemy has been closing on an object.
    /// </summary>
    public Vector3[] lastEnemyPositions;
    public float lastEnemyPositionUpdateTime;
    public LayerMask ballLayer, targetEnemyLayer, defaultLayer;
    public Player targetEnemy; // used for determining raycast layers
    /// <summary>
    /// TargetBall and RetargetBall skip any ball in this list.
    /// </summary>
    public ArrayList contestedObjects = new ArrayList(); // objects that an enemy is closer to than this AI
    public float removeContestedObjectTime;
    public ArrayList powerupsSpawned = new ArrayList(); // powerups are added here when they spawn,
                                                        // then removed on consideration after they are collected
    private float offensiveConsiderCD, defensiveConsiderCD, considerPowerupCD; // considering attacking, defending, and powerups
    private float checkContainsTargetCD; // when the check for existence of enemy target is delayed

    void FixedUpdate()
    {
        // A dead AI makes no decisions at all.
        if(playerScript.alive)
        {
            // ball/enemy target
            if(playerScript.heldBall)
            {
                // Holding a ball: if an EnemyTarget node is already queued, decide whether to
                // throw; otherwise choose an enemy, which queues that node.
                if(aiMove.QContainsTag("EnemyTarget"))
                {
                    aiActions.ConsiderAttackingEnemy();
                }
                else
                {
                    aiActions.TargetEnemy();
                }
            }
            else
            {
                // Without a ball, search only when no BallTarget node is queued; TargetBall also
                // throttles itself to once per second.
                if(!aiMove.QContainsTag("BallTarget"))
                {
                    aiActions.TargetBall();
                }
            }
            
            // consideration actions
            if((offensiveConsiderCD -= Time.fixedDeltaTime) <= 0)
            {
                // Adding instead of assigning carries any overshoot into the next wait, so the
                // average period stays REACTION_TIME plus half the variance: 0.2 + 0.125 = 0.325
                // s.
                offensiveConsiderCD += (REACTION_TIME + Random.value * REACTION_TIME_VARIANCE);
                offensiveAbility.AIConsider(this);
            }
            if((defensiveConsiderCD -= Time.fixedDeltaTime) <= 0)
            {
                defensiveConsiderCD += (REACTION_TIME + Random.value * REACTION_TIME_VARIANCE);
                defensiveAbility.AIConsider(this);
            }
            if((considerPowerupCD -= Time.fixedDeltaTime) <= 0)
            {
                // Powerups are reconsidered every 1 to 2 seconds, 1.5 s on average.
                considerPowerupCD += (1 + Random.value);
                aiActions.ConsiderPowerup();
            }
        }
    }

    // sent to enemy AIs when another player throws a ball
    public IEnumerator IncomingBall(Dodgeball ball)
    {
        // Estimated seconds until the ball arrives, from the current distance over the ball's
        // expected speed. For example, 12 units at an expected speed of 20 gives 0.6 s.
        float timeDistance = Vector3.Distance(ball.transform.position, transform.position) / Mathf.Sqrt(ball.expectedVelocitySquared);
        // No dodge is needed when invulnerability outlasts the ball's arrival.
        if(playerScript.GetInvulnerable() > timeDistance)
            yield break;

        // Simulated reaction delay that shrinks as the ball gets nearer. Over 1 s away waits 0.5
        // s, over 0.5 s waits 0.15 to 0.3 s, and over REACTION_TIME waits 0.1 to 0.2 s; anything
        // nearer is too late to react to.
        if(timeDistance > 1)
            yield return new WaitForSeconds(0.5f);
        else if(timeDistance > 0.5f)
            yield return new WaitForSeconds(0.15f + Random.value * 0.15f);
        else if(timeDistance > REACTION_TIME)
            yield return new WaitForSeconds(0.1f + Random.value * 0.1f);
        else
            yield break;

        // Recomputed after the wait because the ball has kept moving.
        timeDistance = Vector3.Distance(ball.transform.position, transform.position) / Mathf.Sqrt(ball.expectedVelocitySquared);
        // Where the ball will be at the estimated arrival time, using its actual velocity, then
        // flattened to the ground plane.
        Vector3 projectedLocation = ball.transform.position + ball.rigidbody.velocity * timeDistance;
        projectedLocation = new Vector3(projectedLocation.x, 0, projectedLocation.z);
        // Reacts only if that point lands within 2 units of where the AI is now, or of where it
        // will be after following its current direction for the same time.
        if(Vector3.Distance(projectedLocation, transform.position) < 2 ||
            Vector3.Distance(projectedLocation, transform.position + timeDistance * aiMove.GetCurrentDirection()) < 2)
        {
            // Horizontal vector perpendicular to the ball's flight; it is not normalized, so its
            // length follows the ball's speed.
            Vector3 avoidDirection = Vector3.Cross(ball.rigidbody.velocity, Vector3.up);
            // Picks whichever sideways direction ends farther from the projected impact point.
            if(Vector3.Distance(transform.position + avoidDirection * timeDistance, projectedLocation) >
                Vector3.Distance(transform.position - avoidDirection * timeDistance, projectedLocation))
            {
                aiMove.InsertNewMoveNode(new AIMove.MoveNode(5, avoidDirection, true, "AvoidBall", true, timeDistance, false), true);
            } else
            {
                aiMove.InsertNewMoveNode(new AIMove.MoveNode(5, -avoidDirection, true, "AvoidBall", true, timeDistance, false), true);
            }
            // The defensive ability gets its own chance to respond, using the same arrival
            // estimate.
            StartCoroutine(defensiveAbility.AIConsiderIncomingBall(this, ball, timeDistance));
        }
        yield break;
    }

    // inform AI to not move towards this object
    public void FlagObjectIsContested(GameObject obj)
    {
        contestedObjects.Add(obj);
        removeContestedObjectTime = Time.timeSinceLevelLoad + 1f;
        // change strategy if necessary
        if(aiMove.curMoveNode != null && obj == aiMove.curMoveNode.MOVE_object)
        {
            // The object just flagged is the AI's current destination, so it looks for another
            // ball. TargetBall skips contested objects, but it returns without acting inside its
            // one-second throttle.
            aiActions.TargetBall();
        }
    }
    /// <summary>
    /// On revival, resumes wandering and ball hunting; on death, halts movement and looking and
    /// drops the enemy target.
    /// </summary>
    private void AliveState(bool alive)
    {
        if(alive)
        {
            aiMove.Wander();
            aiActions.TargetBall();
        }
        else
        {
            aiMove.StopMovement();
            aiLook.StopLooking();
            targetEnemy = null;
        }
    }

    // Use this for initialization
    void Start()
    {
        // for detecting new contestations
        lastEnemyPositions = new Vector3[enemies.Length];
        for(int i = 0; i < lastEnemyPositions.Length; i++)
        {
            // enemies must already be assigned when Start runs.
            lastEnemyPositions[i] = enemies[i].transform.position;
        }
        lastEnemyPositionUpdateTime = Time.timeSinceLevelLoad;

        // cache masks
        ballLayer.value = (int)Mathf.Pow(2, LayerMask.NameToLayer("Dodgeball"));
        defaultLayer.value = (int)Mathf.Pow(2, LayerMask.NameToLayer("Default"));

        // cache scripts
        aiLook = gameObject.AddComponent<AILook>();
        aiLook.Init(this);
        aiMove = gameObject.AddComponent<AIMove>();
        aiMove.Init(this);
        aiActions = gameObject.AddComponent<AIActions>();
        aiActions.Init(this);
        playerScript = GetComponent<Player>();
        offensiveAbility = GetComponent<OffensiveAbility>();
        defensiveAbility = GetComponent<DefensiveAbility>();

        aiMove.Wander();
        aiActions.TargetBall();
    }
}
