/*
 * Turns an AI's goals into tagged MoveNodes on its AIMove queue: fetching a ball, chasing an enemy
 * and throwing at it, and collecting powerups. Nodes carry callbacks into this class. onComplete
 * chains ball pickup into enemy targeting and back again, and the onReconsider handlers re-check
 * the node's target and then pop, replace or redirect it. Ball and powerup choices rank candidates
 * by distance, with balls weighted by type, and reject anything on the far side of the team
 * barrier according to AIDirector.Reachable. Init must be called with the owning AI before any
 * other method, because all state is reached through that parent.
 */
using UnityEngine;
using System.Collections;

public class AIActions : MonoBehaviour
{
    private AI parent;
    private float lastTargetEnemy;
    /// <summary>
    /// Time of the last TargetBall search that got past the throttle.
    /// </summary>
    private float lastTargetBall;
    private float lastConsiderAttackingEnemy;
    /// <summary>
    /// Clear-sight checks still required in ConsiderAttackingEnemy before a throw from 5 units or
    /// more; set to 4 on each new target.
    /// </summary>
    private int requiredVisChecksBeforeThrow;
    /// <summary>
    /// Chooses the nearest living enemy that is not invulnerable, queues a chase node for it and
    /// points the AI's look at it.
    /// </summary>
    public void TargetEnemy()
    {
        // find the closest vulnerable enemy
        Player closestEnemy = null;
        for(int i = 0; i < parent.enemies.Length; i++)
        {
            if(parent.enemies[i].alive && parent.enemies[i].GetInvulnerable() <= 0)
            {
                // The first qualifying enemy is taken, and a later one replaces it only when
                // strictly closer, so ties keep the earlier index.
                if(!closestEnemy || Vector3.Distance(parent.enemies[i].transform.position, transform.position) <
                    Vector3.Distance(closestEnemy.transform.position, transform.position))
                {
                    closestEnemy = parent.enemies[i];
                }
                }
        }
        // When every enemy is dead or invulnerable nothing is queued, and FixedUpdate tries again
        // next step because no EnemyTarget node exists.
        if(closestEnemy)
        {
            // add path to enemy
            parent.targetEnemy = closestEnemy;
            AIMove.MoveNode nextNode = new AIMove.MoveNode(2, parent.targetEnemy.gameObject, "EnemyTarget",
                false, 0, true);
            // Reaching the enemy switches back to fetching a ball.
            nextNode.onComplete = delegate { TargetBall(); };
            nextNode.onReconsider = ReconsiderTargetEnemy;
            parent.aiMove.InsertNewMoveNode(nextNode, true);
            // look at the target
            parent.aiLook.SetLookTarget(parent.targetEnemy.gameObject, true);

            requiredVisChecksBeforeThrow = 4;

            // set raycast to ignore target team
            parent.targetEnemyLayer.value = (int)Mathf.Pow(2, LayerMask.NameToLayer("Team" + parent.targetEnemy.team));
        }
    }
    /// <summary>
    /// Reads the target from the current move node. It drops the chase when the target has died or
    /// the ball is no longer held, and otherwise may insert short strafing moves.
    /// </summary>
    public void ReconsiderTargetEnemy()
    {
        if(!parent.aiMove.curMoveNode.MOVE_object.GetComponent<Player>().alive)
        {
            // no longer target player
            parent.aiMove.PopCurrentMoveNode();
            parent.aiMove.AcquireNewMoveNode();
            TargetEnemy();
        }
        else if(!parent.playerScript.heldBall)
        {
            // no longer have the ball
            parent.aiMove.PopCurrentMoveNode();
            parent.aiMove.AcquireNewMoveNode();
            TargetBall();
        }
        else if(Vector3.Distance(parent.aiMove.curMoveNode.MOVE_object.transform.position, transform.position) < 3)
        {
            // near target, move tangential
            parent.aiMove.InsertNewMoveNode(new AIMove.MoveNode(5,
                Vector3.Cross(Vector3.up, parent.aiMove.curMoveNode.MOVE_object.transform.position - transform.position) *
                (Random.value > 0.5f ? -1 : 1), true, "TargetTangential", true, 0.5f + Random.value, false), true);
        }
        else if(Random.value < 0.01)
        {
            // occasional move tangential
            parent.aiMove.InsertNewMoveNode(new AIMove.MoveNode(5,
                Vector3.Cross(Vector3.up, parent.aiMove.curMoveNode.MOVE_object.transform.position - transform.position) *
                (Random.value > 0.5f ? -1 : 1), true, "TargetTangential", true, 0.4f + Random.value * 0.5f, false), true);
        }
    }

    /// <summary>
    /// Picks the best free ball within 50 units and queues a chase node for it. Lower ratings are
    /// better, computed as distance times the type multiplier, so a Deathball 10 units away rates 6
    /// and beats a plain Dodgeball 7 units away.
    /// </summary>
    public void TargetBall()
    {
        // delayed to prevent ball collect/throw spam
        if(Time.time < lastTargetBall + 1f)
            return;
        lastTargetBall = Time.time;

        GameObject targetBall = null;
        // Sentinel well above any rating a ball found within 50 units produces, so the first valid
        // ball is taken.
        float targetBallRating = 1000;
        Collider[] ballColliders = Physics.OverlapSphere(transform.position, 50f);
        for(int i = 0; i < ballColliders.Length; i++)
        {
            if(ballColliders[i].tag == "Dodgeball")
            {
                if(parent.contestedObjects.Contains(ballColliders[i].gameObject))
                    continue;

                // A candidate must be on the AI's side of its barrier, at rest, and without a
                // parent transform.
                if((AIDirector.instance.Reachable(parent.playerScript, ballColliders[i].transform.position)) &&
                    !ballColliders[i].GetComponent<Dodgeball>().moving && !ballColliders[i].transform.parent)
                {
                    float newRating = Vector3.Distance(transform.position, ballColliders[i].transform.position) *
                        BallTypeRatingMultiplier(ballColliders[i].gameObject);
                    if(newRating < targetBallRating)
                    {
                        targetBallRating = newRating;
                        targetBall = ballColliders[i].gameObject;
                    }
                }
            }
        }
        // Nothing is queued when no ball qualifies, but the one-second throttle has still been
        // used up.
        if(targetBall)
        {
            AIMove.MoveNode newMove = new AIMove.MoveNode(3, targetBall, "BallTarget", false, 0, true);
            // After pickup, switches to hunting an enemy.
            newMove.onComplete = delegate { TargetEnemy(); };
            newMove.onReconsider = ReconsiderTargetBall;
            parent.aiMove.InsertNewMoveNode(newMove, true);
        }
    }
    /// <summary>
    /// Looks for a ball that rates better than the one being chased. It searches only as far as a
    /// winner could lie: the smallest multiplier is 0.6, so no ball beyond curDistance / 0.6 can
    /// beat the current one. For example, a plain ball 6 units away limits the search to 10 units.
    /// </summary>
    public void RetargetBall(GameObject curBall)
    {
        float curDistance = Vector3.Distance(transform.position, curBall.transform.position);
        float targetBallRating = curDistance * BallTypeRatingMultiplier(curBall);
        Collider[] ballColliders = Physics.OverlapSphere(transform.position, curDistance / BALL_RATING_COEFF_DEATHBALL);
        GameObject closestBall = null;
        for(int i = 0; i < ballColliders.Length; i++)
        {
            if(ballColliders[i].tag == "Dodgeball" &&
                !parent.contestedObjects.Contains(ballColliders[i].gameObject) &&
                !ballColliders[i].GetComponent<Dodgeball>().moving &&
                !ballColliders[i].transform.parent &&
                AIDirector.instance.Reachable(parent.playerScript, ballColliders[i].transform.position))
            {
                float newRating = Vector3.Distance(transform.position, ballColliders[i].transform.position) *
                    BallTypeRatingMultiplier(ballColliders[i].gameObject);
                if(newRating < targetBallRating)
                {
                    targetBallRating = newRating;
                    closestBall = ballColliders[i].gameObject;
                }
            }
        }
        if(closestBall)
        {
            AIMove.MoveNode newMove = new AIMove.MoveNode(3, closestBall, "BallTarget", false, 0, true);
            newMove.onComplete = delegate { TargetEnemy(); };
            newMove.onReconsider = ReconsiderTargetBall;
            parent.aiMove.InsertNewMoveNode(newMove, true);
        }
    }
    /// <summary>
    /// A held ball ends the fetch. A target ball that gained a parent or became unreachable
    /// triggers a fresh search; otherwise the AI checks for something better.
    /// </summary>
    public void ReconsiderTargetBall()
    {
        if(parent.playerScript.heldBall)
        {
            // no longer target this ball
            parent.aiMove.PopCurrentMoveNode();
            parent.aiMove.AcquireNewMoveNode();
        }
        else if(parent.aiMove.curMoveNode.MOVE_object.transform.parent ||
            !AIDirector.instance.Reachable(parent.playerScript, parent.aiMove.curMoveNode.MOVE_object.transform.position))
        {
            TargetBall();
        }
        else
        {
            RetargetBall(parent.aiMove.curMoveNode.MOVE_object);
        }
    }
    /// <summary>
    /// Returns true when some enemy would reach obj sooner than this AI and has been heading for
    /// it. Times are distance divided by move speed.
    /// </summary>
    public bool IsObjectContested(GameObject obj)
    {
        // skip if no enemy has recently moved
        if(Time.timeSinceLevelLoad == parent.lastEnemyPositionUpdateTime || parent.contestedObjects.Contains(obj))
            return false;

        float distanceMe = Vector3.Distance(obj.transform.position, transform.position) / parent.playerScript.GetMoveSpeed();
        for(int i = 0; i < parent.enemies.Length; i++)
        {
            float distanceThem = Vector3.Distance(obj.transform.position, parent.enemies[i].transform.position) /
                parent.enemies[i].GetMoveSpeed();
            if(distanceThem < distanceMe)
            {
                // measure when enemy was contesting this object
                float timeWhenThemThenMe = Vector3.Distance(obj.transform.position, parent.lastEnemyPositions[i]) /
                    parent.enemies[i].GetMoveSpeed();
                float timeNow = timeWhenThemThenMe - (Time.timeSinceLevelLoad - parent.lastEnemyPositionUpdateTime);
                // Travel time the enemy has shaved off since the snapshot, divided by the elapsed
                // time; 1 means it is coming straight at the object at full speed. For example, 4
                // s away at the snapshot, 1 s elapsed and 3.1 s away now gives 0.9 / 1 = 0.9,
                // which counts as contested.
                float probabilityWhenThem = (timeWhenThemThenMe - distanceThem) / (timeWhenThemThenMe - timeNow);
                if(probabilityWhenThem >= 0.8f)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Walks the powerups announced by AIDirector. One within a second's travel is queued at once
    /// and the method returns. Otherwise, only while wandering with no powerup node queued, the
    /// nearest one is queued. Stale entries are pruned only when no early return happens.
    /// </summary>
    public void ConsiderPowerup()
    {
        ArrayList removalList = new ArrayList();
        Powerup nextTarget = null;
        foreach(Powerup p in parent.powerupsSpawned)
        {
            if(p && !p.collected)
            {
                float travelTime = Vector3.Distance(p.transform.position, transform.position) /
                    parent.playerScript.GetMoveSpeed();
                if(travelTime <= 1f)
                {
                    AIMove.MoveNode nextMove = new AIMove.MoveNode(4, p.gameObject, "Powerup",
                        false, 0, false);
                    nextMove.onReconsider = ReconsiderPowerup;
                    parent.aiMove.InsertNewMoveNode(nextMove, false);
                    // The list is changed mid-enumeration, but the return straight after means the
                    // enumerator never advances again.
                    parent.powerupsSpawned.Remove(p);
                    return;
                }
                else if(!parent.aiMove.QContainsTag("Powerup") && parent.aiMove.curMoveNode.tag == "Wander")
                {
                    if(!nextTarget || Closer(p.transform.position, nextTarget.transform.position))
                    {
                        nextTarget = p;
                    }
                }
            }
            else
            {
                // The Unity object check treats destroyed powerups as false, so they land here
                // with the collected ones.
                removalList.Add(p);
            }
        }
        if(nextTarget)
        {
            // increase priority to this level
            AIMove.MoveNode nextMove = new AIMove.MoveNode(4, nextTarget.gameObject, "Powerup",
                false, 0, true);
            nextMove.onReconsider = ReconsiderPowerup;
            parent.aiMove.InsertNewMoveNode(nextMove, false);
            parent.powerupsSpawned.Remove(nextTarget);
        }

        // Removal is done after the loop because the list cannot change while it is being
        // enumerated.
        foreach(Powerup p in removalList)
        {
            parent.powerupsSpawned.Remove(p);
        }
    }

    /// <summary>
    /// Abandons a powerup node whose object is gone, already collected or across the barrier.
    /// </summary>
    public void ReconsiderPowerup()
    {
        if(parent.aiMove.curMoveNode.MOVE_object == null ||
            parent.aiMove.curMoveNode.MOVE_object.GetComponent<Powerup>().collected ||
            !AIDirector.instance.Reachable(parent.playerScript, parent.aiMove.curMoveNode.MOVE_object.transform.position))
        {
            parent.aiMove.PopCurrentMoveNode();
            parent.aiMove.AcquireNewMoveNode();
        }
    }

    /// <summary>
    /// Throws at the queued enemy once it is in clear sight and the AI faces it, then goes back to
    /// ball hunting.
    /// </summary>
    public void ConsiderAttackingEnemy()
    {
        // delayed to prevent throw taunting
        if(Time.time < lastConsiderAttackingEnemy + AI.REACTION_TIME_VARIANCE ||
            parent.playerScript.GetThrowBlock() > 0)
            return;
        lastConsiderAttackingEnemy = Time.time;

        GameObject targetEnemy = parent.aiMove.GetObjectOfMoveNodeWithTag("EnemyTarget");
        if(targetEnemy == null)
            return;

        // two main concepts here:
        // 1. If view of the target is obstructed, look in that direction with current facing
        //      target being null. If target becomes visable...
        // 2. If view is unobstructed, face the target and attempt an atack.
        if(!parent.aiLook.IsVisionObstructed(targetEnemy.transform.position))
        {
            // View of target is not obstructed.
            float distance = Vector3.Distance(transform.position, targetEnemy.transform.position);
            // Precedence groups this as (countdown reached and under 15) or under 5. The decrement
            // is evaluated first, so every clear check counts down. Inside 5 units no countdown is
            // needed; for example, after TargetEnemy sets 4, the fourth clear check at 12 units
            // allows a throw.
            if(--requiredVisChecksBeforeThrow <= 0 && distance < 15 || distance < 5)
            {
                if(parent.aiLook.IsFacingTarget() && parent.aiLook.GetCurrentFacingTarget() == targetEnemy)
                {
                    // atack
                    parent.playerScript.ThrowBall();
                    parent.aiMove.RemoveMoveNodeWithTag("EnemyTarget");
                    TargetBall();
                    parent.targetEnemy = null;
                }
            }
        }
        else
        {
            // Losing sight leaves at least 2 clear checks pending before a throw from 5 units or
            // more.
            requiredVisChecksBeforeThrow = Mathf.Max(2, requiredVisChecksBeforeThrow);
        }
    }

    /// <summary>
    /// Leaves wandering for a ball hunt when empty-handed, or for an enemy chase when holding a
    /// ball with no chase queued.
    /// </summary>
    public void ReconsiderWander()
    {
        if(parent.playerScript.heldBall == null)
        {
            TargetBall();
        }
        else if(!parent.aiMove.QContainsTag("EnemyTarget"))
        {
            TargetEnemy();
        }
    }

    // utilities
    private bool BetterBall(GameObject ball1, GameObject ball2)
    {
        switch(ball1.name)
        {
            case "Dodgeball":
                return false;
            case "Frostball":
                return ball2.name == "Dodgeball";
            case "Deathball":
                return ball2.name != "Deathball";
        }
        return false;
    }
    /// <summary>
    /// Unknown names rate like a plain Dodgeball.
    /// </summary>
    private float BallTypeRatingMultiplier(GameObject ball)
    {
        switch(ball.name)
        {
            case "Dodgeball":
                return 1;
            case "Frostball":
                return BALL_RATING_COEFF_FROSTBALL;
            case "Deathball":
                return BALL_RATING_COEFF_DEATHBALL;
        }
        return 1;
    }
    private bool Closer(Vector3 point1, Vector3 point2)
    {
        // Comparing squared lengths gives the same order as distances, without square roots.
        return (point1 - transform.position).sqrMagnitude < (point2 - transform.position).sqrMagnitude;
    }
    /// <summary>
    /// Lower multipliers make a ball type look closer. RetargetBall's search radius relies on the
    /// Deathball value being the smallest.
    /// </summary>
    const float BALL_RATING_COEFF_FROSTBALL = 0.8f, BALL_RATING_COEFF_DEATHBALL = 0.6f;

    public void Init(AI parent)
    {
        this.parent = parent;
    }
}
