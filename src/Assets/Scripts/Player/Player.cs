using UnityEngine;
using System.Collections;
using static OuyaSDK;

/// <summary>
/// Owns one player's stats, timed modifiers, status timers and held ball, and resolves hits, death
/// and respawn. All countdowns happen in FixedUpdate, so they pause while the player is dead or
/// after EndRound.
/// </summary>
public class Player : MonoBehaviour {
    #region Protected fields
    public static readonly Color player1Color = new Color(0.45f, 0.0f, 0.40f);
    public static readonly Color player2Color = Color.yellow;
    public static readonly Color player3Color = Color.magenta;
    public static readonly Color player4Color = new Color(1.0f, 0.4f, 0.0f);
    public static readonly Color player5Color = new Color(0.6f, 0.4f, 1.0f);
    public static readonly Color player6Color = Color.green;
    public static readonly Color player7Color = Color.cyan;
    public static readonly Color player8Color = new Color(0.20f, 0.25f, 0.6f);

    private GameObject respawnShieldPrefab;
    private GameObject fireworksParticlePrefab;
    private GameObject hitParticlePrefab;
    private GameObject effectsParent;
    #endregion

    #region Public variables
    public bool alive = false;
    public OffensiveAbility offensiveAbility;
    public DefensiveAbility defensiveAbility;

    public int damage;
    public float health;
    public int maxHealth;
    public float moveSpeed;
    public float throwSpeed;
    public float sprint;
    public float maxSprint;
    public float sprintRegen;
    public int controller;
    public int playerIndex;
    public int playerID;
    public Color playerColor;
    public OuyaPlayer ouyaPlayer;
    public int team;
    public bool isAI;

    public Vector3 respawnPoint;

    public CharacterInputController charInputController;
    public AnimationController animController;
    public Targeting targeting;
    #endregion

    #region Private fields
    private Transform robotTransform;

    public int stockLives;
    private GameObject rightHand;
    private LayerMask dodgeballLayer;
    public Dodgeball heldBall;
    private float speedUpdateTimer = 0.0f;

    /// <summary>
    /// Every modifier list shares the toRemoveAt scratch list. Removal is deferred because removing
    /// from an ArrayList inside its own foreach throws, and each pass must clear toRemoveAt before
    /// the next list uses it, or modifiers would be removed from the wrong list.
    /// </summary>
    private ArrayList damageTakenModifiers = new ArrayList();
    private ArrayList damageDealtModifiers = new ArrayList();
    private ArrayList moveSpeedModifiers = new ArrayList();
    private ArrayList throwSpeedModifiers = new ArrayList();
    private ArrayList scaleSizeModifier = new ArrayList();
    /// <summary>
    /// Product of all active scale factors; the visible scale eases toward it. For example a 0.5
    /// and a 2.0 modifier together give 1.0.
    /// </summary>
    private float expectedScaleSize = 1.0f;

    private ArrayList toRemoveAt = new ArrayList();

    /// <summary>
    /// Status timers in seconds; zero means inactive. Their Register methods keep the larger of the
    /// current and new duration, so a shorter new effect never cuts a running one short.
    /// </summary>
    private float throwBlock = 0.0f;
    private float jam = 0.0f;
    private float immortal = 0.0f;
    private float invulnerable = 0.0f;
    private float catching = 0.0f;

    private bool clumsy = false;

    private bool canMove = true;

    public PlayerUI playerUI;

    private RobotRagdoll robotRagdollScript;

    /// <summary>
    /// Counts stun coroutines still waiting, so overlapping stuns give control back only when the
    /// last one ends.
    /// </summary>
    private int numStuns = 0;

    /// <summary>
    /// Only EndRound changes this, and nothing in this class sets it back to true.
    /// </summary>
    private bool activated = true;
    #endregion

    void Start() {
        robotTransform = transform.Find("Robot");
        fireworksParticlePrefab = Resources.Load("Particle Effects/Fireworks") as GameObject;
        hitParticlePrefab = Resources.Load("Particle Effects/Hit") as GameObject;
        respawnShieldPrefab = Resources.Load("Player Effects/Respawn Shield") as GameObject;
        dodgeballLayer.value = LayerMask.NameToLayer("Dodgeball");

        //Register the ragdoll component
        robotRagdollScript = transform.Find("Robot").GetComponent<RobotRagdoll>();
        //Fetch gameobject from ragdoll
        rightHand = robotRagdollScript.GetRightHandSpot();
        effectsParent = robotRagdollScript.GetEffectsObject();

        animController = transform.Find("Robot").GetComponent<AnimationController>();
    }

    public void RegisterRagdollScript(RobotRagdoll ragdollScript) {}

    void FixedUpdate() {
        if (!alive || !activated) {
            return;
        }

        // Scale eases toward expectedScaleSize by at most 0.5 per second, and Min stops it
        // overshooting; going from 1.0 to 0.5 takes one second. Only x is compared because every
        // change here is uniform.
        if (expectedScaleSize != robotTransform.localScale.x) {
            if (expectedScaleSize > robotTransform.localScale.x) {
                robotTransform.localScale += Vector3.one * (Mathf.Min(expectedScaleSize - robotTransform.localScale.x, Time.fixedDeltaTime * 0.5f));
            } else {
                robotTransform.localScale -= Vector3.one * (Mathf.Min(robotTransform.localScale.x - expectedScaleSize, Time.fixedDeltaTime * 0.5f));
            }
            ((CapsuleCollider)collider).radius = 0.5f * robotTransform.localScale.x;
        }

        // Stamina is refilled before UpdateMoveSpeed, which may spend it through IsSprinting in
        // the same step.
        RegenerateStamina(sprintRegen * Time.fixedDeltaTime);
        UpdateMoveSpeed();
        UpdateModifiers();

        //If we're using axis trigger for xbox controller.
        if (!isAI && OuyaExampleCommon.GetAxis(KeyEnum.AXIS_TRIGGER_RIGHT, ouyaPlayer) > 0.3f) {
            // Called on every physics step while the trigger is held past 0.3; ThrowBall only
            // throws when a ball is held and no throw block is running.
            ThrowBall();
        }

        //If holding onto a ball, have it follow our arm movements.
        if (heldBall) {
            // The ball is parented to the player, not the hand, so it is moved to the hand every
            // step to follow the arm animation.
            heldBall.transform.position = rightHand.transform.position;
        }
    }

	//Request the player to throw the ball. If the player is holding onto one, then he'll remove the ball from his hand and attach necessary modifiers, 
    // then call functions on the ball for it to be thrown.
    public void ThrowBall() {
        // The throw animation is requested on every call, even when there is no ball or throwing
        // is blocked.
        animController.ThrowBall();
        if (throwBlock <= 0.0f && heldBall != null) {
            GameStats.instance.CreditBallThrown(playerID);
            // Modifiers are copied and the BallThrown message is sent before Throw, while heldBall
            // is still set; heldBall is cleared only after the throw.
            AddBallModifiers();
            gameObject.SendMessage("BallThrown", SendMessageOptions.DontRequireReceiver); //Send a message to all components of gameObject that we threw the ball
            heldBall.Throw(this);

            SoundSourcer.instance.PlaySound(SoundSourcer.instance.throwClip, transform.position);
            heldBall = null;
        }
    }

    //When a ball is thrown, run through a list of this players attached stat modifiers and attach the power modifiers and speed modifiers.
    private void AddBallModifiers() {
        // Requires heldBall to be set. Timed modifiers stay on the player for later throws;
        // one-time ones are used up by this throw.
        foreach (Modifier modifier in damageDealtModifiers) {
            heldBall.RegisterDamageModifier(modifier.modifier, modifier.type == Modifier.ModifierType.PERCENT);
            if (modifier.oneTime) {
                toRemoveAt.Add(modifier);
            }
        }

        foreach (Modifier modifier in toRemoveAt) {
            damageDealtModifiers.Remove(modifier);
        }
        toRemoveAt.Clear(); //Clear out the list... don't add more memory

        foreach (Modifier modifier in throwSpeedModifiers) {
            heldBall.RegisterSpeedModifier(modifier.modifier, modifier.type == Modifier.ModifierType.PERCENT);
            if (modifier.oneTime) {
                toRemoveAt.Add(modifier);
            }
        }

        foreach (Modifier modifier in toRemoveAt) {
            throwSpeedModifiers.Remove(modifier);
        }
        toRemoveAt.Clear(); //Clear out the list... don't add more memory
    }

    //The game runs by frames, of 20 updates/second, and the modifiers will run in the order of constructors. This is to accurately move the player's speed so the turning has an accurate and precise look
    //based on the speed they're moving.
    private void UpdateMoveSpeed() {
        // Speed is recomputed at most once per 0.05 s however short the physics step is;
        // subtracting keeps the leftover time, so with a 0.02 s step it fires on two of every five
        // steps. Each recompute also costs 0.05 stamina while sprinting, about 1.0 per second.
        if ((speedUpdateTimer += Time.fixedDeltaTime) > 0.05f) {
            speedUpdateTimer -= 0.05f;
            bool sprinting = IsSprinting(); //Get whether the player is sprinting
            charInputController.UpdateMoveSpeed(CalcMoveSpeed(sprinting), sprinting); //Pass the calculated move speed and whether or not they are sprinting to the movement controller.
        }
    }

    //If we have any damage taken modifiers, cut the time, and if we need to remove them due to the timer, let's do that.
    //Also go through every other damage debuffs, power and modifiers and subtract from their time, remove them if the times are low.
	private void UpdateModifiers() {
        // Each list counts down, expired modifiers are removed and their visual effects destroyed,
        // and the matching status is switched off whenever the list is empty, on every step.
        float time;
        foreach (Modifier modifier in damageTakenModifiers) {
            modifier.duration = time = modifier.duration - Time.fixedDeltaTime;
            if (time <= 0) {
                toRemoveAt.Add(modifier);
            }
        }

        foreach (Modifier modifier in toRemoveAt) {
            damageTakenModifiers.Remove(modifier);
            if (modifier.visualEffect) {
                Destroy(modifier.visualEffect);
            }
        }
        toRemoveAt.Clear(); //Clear out the list... don't add more memory
        if (damageTakenModifiers.Count == 0) {
            playerUI.SetStatus_EndurancePowerup(false);
        }

        foreach (Modifier modifier in damageDealtModifiers) {
            modifier.duration = time = modifier.duration - Time.fixedDeltaTime;
            if (time <= 0) {
                toRemoveAt.Add(modifier);
            }
        }

        foreach (Modifier modifier in toRemoveAt) {
            damageDealtModifiers.Remove(modifier);
            if (modifier.visualEffect) {
                Destroy(modifier.visualEffect);
            }
        }
        toRemoveAt.Clear(); //Clear out the list... don't add more memory
        if (damageDealtModifiers.Count == 0) {
            playerUI.SetStatus_DamagePowerup(false);
        }

        foreach (Modifier modifier in moveSpeedModifiers) {
            modifier.duration = time = modifier.duration - Time.fixedDeltaTime;
            if (time <= 0) {
                toRemoveAt.Add(modifier);
            }
        }

        foreach (Modifier modifier in toRemoveAt) {
            moveSpeedModifiers.Remove(modifier);
            if (modifier.visualEffect) {
                Destroy(modifier.visualEffect);
            }
        }
        toRemoveAt.Clear(); //Clear out the list... don't add more memory
        if (moveSpeedModifiers.Count == 0) {
            playerUI.SetStatus_MoveSpeedPowerup(false);
        }

        foreach (Modifier modifier in throwSpeedModifiers) {
            modifier.duration = time = modifier.duration - Time.fixedDeltaTime;
            if (time <= 0) {
                toRemoveAt.Add(modifier);
            }
        }

        foreach (Modifier modifier in toRemoveAt) {
            throwSpeedModifiers.Remove(modifier);
            if (modifier.visualEffect) {
                Destroy(modifier.visualEffect);
            }
        }
        toRemoveAt.Clear(); //Clear out the list... don't add more memory
        if (throwSpeedModifiers.Count == 0) {
            playerUI.SetStatus_ThrowSpeedPowerup(false);
        }

        foreach (Modifier modifier in scaleSizeModifier) {
            modifier.duration = time = modifier.duration - Time.fixedDeltaTime;
            if (time <= 0) {
                // Dividing by the same factor undoes it, so a 0.5 shrink that expires takes the
                // target size from 0.5 back to 1.0. A factor below 1 expiring means the player
                // grows back, hence the grow sound.
                expectedScaleSize /= modifier.modifier;
                toRemoveAt.Add(modifier);
                if (modifier.modifier < 1) {  //Growing
                    SoundSourcer.instance.PlaySmartSound(SoundSourcer.instance.growClip, transform);
                    playerUI.SetStatus_Shrink(false);
                } else if (modifier.modifier > 1) { //Shrink
                    SoundSourcer.instance.PlaySmartSound(SoundSourcer.instance.shrinkClip, transform);
                    playerUI.SetStatus_Shrink(false);
                }
            }
        }

        foreach (Modifier modifier in toRemoveAt) {
            scaleSizeModifier.Remove(modifier);
            if (modifier.visualEffect) {
                Destroy(modifier.visualEffect);
            }
        }
        toRemoveAt.Clear(); //Clear out the list... don't add more memory

        // Plain timers are clamped at zero; only immortality and jam update the UI when they run
        // out.
        if(throwBlock > 0) {
            throwBlock = time = throwBlock - Time.fixedDeltaTime;
            if (time < 0) {
                throwBlock = 0;
            }
        }

        if(immortal > 0) {
            immortal = time = immortal - Time.fixedDeltaTime;
            if(time < 0) {
                immortal = 0;
                playerUI.SetStatus_Immortal(false);
            }
        }

        if(invulnerable > 0) {
            invulnerable = time = invulnerable - Time.fixedDeltaTime;
            if (time < 0) {
                invulnerable = 0;
            }
        }

        if (catching > 0) {
            catching = time = catching - Time.fixedDeltaTime;
            if (time < 0) {
                catching = 0;
            }
        }

        if (jam > 0) {
            jam = time = jam - Time.fixedDeltaTime;
            if (time < 0) {
                jam = 0;
                playerUI.SetStatus_Jam(false);
            }
        }
	}

    /// <summary>
    /// All percent factors multiply first and direct amounts are added after, regardless of order:
    /// base 20, ×1.5 and +5 give 35 before the global multiplier. Nothing is consumed here.
    /// </summary>
    public float GetThrowSpeed() {
        float multiplier = 1.0f;
        float additive = 0.0f;

        foreach (Modifier modifier in throwSpeedModifiers) {
            if (modifier.type == Modifier.ModifierType.PERCENT) {
                multiplier *= modifier.modifier;
            } else if (modifier.type == Modifier.ModifierType.DIRECT) {
                additive += modifier.modifier;
            }
        }
        return (throwSpeed * multiplier + additive) * GameStats.instance.throwSpeedMultiplier;        
    }

    public float GetMoveSpeed() {
        return charInputController.GetMoveSpeed();
    }

    public bool IsJammed() {
        return jam > 0.0f;
    }

    //Check if the player is pressing A, and if they are, are they actually sprinting (We care to check if they have remaining stamina)
	//Returns true if the player pressed A and hasn't depleted their sprint.
    private bool IsSprinting() {
        // Only human players can sprint, and only with more than 0.05 stamina left; each
        // successful check costs 0.05 and updates the bar.
        if (sprint > 0.05f && !isAI && OuyaExampleCommon.GetButton(KeyEnum.BUTTON_A, ouyaPlayer)) {
            sprint -= 0.05f;
            playerUI.staminaBar.value = sprint / maxSprint;
            playerUI.HighlightStamina(true);
            return true;
        }
        playerUI.HighlightStamina(false);
        return false;
    }

    //Go though every modifier for speed to modify the current speed.
    //If the player is sprinting, account for it.
    private float CalcMoveSpeed(bool sprinting) {
        // Unlike GetThrowSpeed, modifiers apply in registration order, so percent and direct ones
        // interleave: speed 5 with +1 then ×2 gives 12, with ×2 then +1 gives 11. Sprint is
        // applied before any modifier.
        float speed = moveSpeed;
        if (sprinting) {
            speed *= GameStats.instance.sprintSpeedMultiplier;
        }

        foreach (Modifier modifier in moveSpeedModifiers) {
            if(modifier.type == Modifier.ModifierType.PERCENT) {
                speed *= modifier.modifier;
            } else {
                speed += modifier.modifier;
            }
            if (modifier.oneTime) {
                toRemoveAt.Add(modifier);
            }
        }

        foreach (Modifier modifier in toRemoveAt) {
            moveSpeedModifiers.Remove(modifier);
        }
        toRemoveAt.Clear(); //Clear out the list... don't add more memory
        return speed * GameStats.instance.moveSpeedMultiplier;
    }

    //If there has been a collision with a dodgeball, then run a check if we can pick it up.
    void OnCollisionEnter(Collision other) {
        if (other.gameObject.tag == "Dodgeball") {
            Dodgeball ball = other.gameObject.GetComponent<Dodgeball>();
            // A ball still marked moving is never picked up by contact.
            if (ball.moving) {
                return;
            }

            if (heldBall == null) {
                PickupBall(ball);
            }
        }
    }

    //Carry out all the necessary updates to pick up the ball and have it placed in the player's hand.
    public void PickupBall(Dodgeball ball) {
        // Clumsy blocks catches too, since Catch picks up through this method.
        if (clumsy) {
            return;
        }

        animController.GrabBall();
        // The held ball changes layer, loses gravity and has its child collider disabled so it
        // neither falls nor collides while carried.
        ball.gameObject.layer = LayerMask.NameToLayer("HeldDodgeball");
        ball.DisableEmitters();

        //Make the dodgeball a child object 
        ball.transform.parent = transform;
        ball.DisableEmitters();
        ball.rigidbody.velocity = Vector3.zero;                   //Nullify movement from the ball.
        ball.transform.localPosition = new Vector3(0, 0, 0); //Reset it's position.
        ball.rigidbody.useGravity = false;
        ball.childObject.collider.enabled = false;

        heldBall = ball;

    }

    //End of round for all players
    //So they won't be interfering with after game anymore, we shut down all their stats and abilities.
    public void EndRound() {
        // Once activated is false FixedUpdate returns early, so the invulnerability set below
        // never counts down.
        activated = false;
        GetComponent<Targeting>().SetCanRotate(false);
        StopMovement();
        //To make sure no one can use abilities, we'll silence the players and make them invulnerable.
        GetComponent<OffensiveAbility>().RegisterSilence(999999.0f);
        GetComponent<DefensiveAbility>().RegisterSilence(999999.0f);
        RegisterInvulnerable(999999.0f);
    }

    /*
     * Removes all of the allowance of the player.
     */
    public void StopMovement() {
        canMove = false;
        charInputController.DisableControl();

    }

    /*
     * Gives back all types of allowance back to the player ~unless they are in a menu...
     */
    public void StartMovement() {
        // While the UI reports a menu this does nothing, leaving movement and control off.
        if(!playerUI.InAMenu()) {
            canMove = true;
            charInputController.EnableControl();
        }
    }

    /*
     * Return the invulnerable timer. This is used to make sure a player can't damage us.
     */
    public float GetInvulnerable() {
        return invulnerable;
    }

    /*
     * Returns the throw blocking timer.
     */
    public float GetThrowBlock() {
        return throwBlock;
    }

    /*
     * The following group of functions will contain the logic to register and hook up modifiers to the player. 
     */
    public void RegisterDamageTakenModifier(float modifier, float duration, bool oneTime, GameObject visualEffect = null, bool percent = true) {
        // Adding a modifier always shows the powerup status; UpdateModifiers hides it once the
        // list is empty.
        if (percent) {
            damageTakenModifiers.Add(new PercentModifier(modifier, duration, oneTime, visualEffect));
        } else {
            damageTakenModifiers.Add(new DirectModifier(modifier, duration, oneTime, visualEffect));
        }
        playerUI.SetStatus_EndurancePowerup(true);
    }

    public void RegisterDamageDealtModifier(float modifier, float duration, bool oneTime, GameObject visualEffect = null, bool percent = true) {
        if (percent) {
            damageDealtModifiers.Add(new PercentModifier(modifier, duration, oneTime, visualEffect));
        } else {
            damageDealtModifiers.Add(new DirectModifier(modifier, duration, oneTime, visualEffect));
        }
        playerUI.SetStatus_DamagePowerup(true);
    }

    /// <summary>
    /// Move speed modifiers are never one-time; they last only by duration.
    /// </summary>
    public void RegisterMoveSpeedModifier(float modifier, float duration,  GameObject visualEffect = null , bool percent = true) {
        if (percent) {
            moveSpeedModifiers.Add(new PercentModifier(modifier, duration, false, visualEffect));
        } else {
            moveSpeedModifiers.Add(new DirectModifier(modifier, duration, false, visualEffect));
        }
        playerUI.SetStatus_MoveSpeedPowerup(true);
    }

    public void RegisterThrowSpeedModifier(float modifier, float duration, bool oneTime, GameObject visualEffect = null, bool percent = true) {
        if (percent) {
            throwSpeedModifiers.Add(new PercentModifier(modifier, duration, oneTime, visualEffect));
        } else {
            throwSpeedModifiers.Add(new DirectModifier(modifier, duration, oneTime, visualEffect));
        }
        playerUI.SetStatus_ThrowSpeedPowerup(true);
    }

    public void RegisterScaleSizeModifier(float modifier, float duration) {
        if (modifier < 1) {  //Shrink
            SoundSourcer.instance.PlaySmartSound(SoundSourcer.instance.shrinkClip, transform);
            playerUI.SetStatus_Shrink(true);
        } 
        
        if (modifier > 1) { //Growing
            SoundSourcer.instance.PlaySmartSound(SoundSourcer.instance.growClip, transform);
            playerUI.SetStatus_Shrink(false);
        }
        scaleSizeModifier.Add(new PercentModifier(modifier, duration, false, null)); //The modifier should always be percent... either giant or tiny.
        // Factors stack by multiplication: 0.5 then 0.5 targets 0.25.
        expectedScaleSize *= modifier;
    }

    public void RegisterThrowBlock(float duration) {
        throwBlock = Mathf.Max(throwBlock, duration);
    }

    public void RegisterJam(float duration) {
        jam = Mathf.Max(jam, duration);
        playerUI.SetStatus_Jam(true);
    }

    public void RegisterImmortal(float duration) {
        immortal = Mathf.Max(immortal, duration);
        playerUI.SetStatus_Immortal(true);
    }

    public void RegisterInvulnerable(float duration) {
        invulnerable = Mathf.Max(invulnerable, duration);
    }

    public void RegisterCatching(float duration) {
        catching = Mathf.Max(catching, duration);
    }

    //If the player isn't invulnerable then silence the player's offensive and defensive ability.
    public void RegisterSilence(float duration) {
        // Invulnerability blocks silence and stun, but not modifiers, jam or throw block.
        if(invulnerable > 0.0f) {
            return;
        }
        GetComponent<OffensiveAbility>().RegisterSilence(duration);
        GetComponent<DefensiveAbility>().RegisterSilence(duration);
    }

    public void RegisterStun(float duration) {
        if (invulnerable > 0.0f) {
            return;
        }
        StartCoroutine(StunCoroutine(duration));
    }

    private IEnumerator StunCoroutine(float duration) {
        // The count rises before the wait so that an overlapping stun keeps the player stopped.
        // Control returns only if the player is still alive and the round has not ended.
        numStuns++;
        playerUI.SetStatus_Stun(true);
        StopMovement(); //Store our status
        targeting.SetCanRotate(false);
        yield return new WaitForSeconds(duration); //Wait for a bit
        numStuns--;
        if(numStuns == 0) {
            if(alive && activated) StartMovement(); //Give back all allowance if applicable
            targeting.SetCanRotate(alive && activated);
            playerUI.SetStatus_Stun(false);
        }
    }

    /*
     * Makes the character drop any held ball and stops it from picking up balls.
     */
    public void EnableClumsy() {
        // A held ball is dropped first, because clumsy only stops new pickups and would not
        // release it.
        if (heldBall) {
            heldBall.Drop();
            heldBall = null;
        }
        clumsy = true;
    }

    /*
     * Puts the character back into normal mode where balls can be picked up as usual.
     */
    public void DisableClumsy() {
        clumsy = false;
    }

    /*
     * Applies an amount of healing to the player, clamping the current health to the max health possible.
     */
    public void ModifyHealth(float amount) {
        // Only the upper bound is clamped; a negative amount lowers health without the death check
        // that Hit performs.
        health = Mathf.Min(maxHealth, health + amount);
        playerUI.SetHealth(health);
    }

    /// <summary>
    /// The effect follows effectsParent, which Die hides and Respawn shows again. With toDestroy
    /// false its lifetime is left to the caller.
    /// </summary>
    public GameObject RegisterEffect(GameObject effect, Vector3 offset, float duration, bool toDestroy = true) {
        effect.transform.parent = effectsParent.transform;
        effect.transform.localPosition = offset;
        if (toDestroy) {
            Destroy(effect, duration);
        }
        return effect;
    }

    /*
     * Adds stamina to the player and updates the UI. 
     */
    public void RegenerateStamina(float amount) {
        sprint = Mathf.Clamp(sprint + amount, 0.0f, maxSprint);
        playerUI.staminaBar.value = sprint / maxSprint;
    }

    /*
     * The main function that will decide if the player is hit by a ball, and if it's successfully done, adjust the player stats accordingly and destroy the ball.
     */
	public bool Hit(Dodgeball ball) {
        // Returns true when the ball is caught or deals damage, false when it is ignored.
        // Teammates and dead players are skipped first, and catching is checked before
        // invulnerability, so a catching player catches even while invulnerable.
        if (ball.player.team == team || !alive) {
            return false;
        }

        if(catching > 0.0f) {
            Catch(ball);
            GetComponent<CharacterControllerPhysics>().AddForce(ball.ballVelocity);
            return true;
        }
        if (invulnerable > 0.0f) {
            return false;
        }

        float dmg = ball.GetDamage();

        // Direct amounts are added and floored at zero before percent factors multiply: 10 damage,
        // -4 direct and ×0.5 give 3. One-time modifiers are used up even if immortality then
        // rejects the hit.
        foreach (Modifier modifier in damageTakenModifiers) {
            if (modifier.type == Modifier.ModifierType.DIRECT) {
                dmg += modifier.modifier;
                if (modifier.oneTime) {
                    toRemoveAt.Add(modifier);
                }
            }
        }

        if (dmg < 0) {
            dmg = 0;
        }

        foreach (Modifier modifier in damageTakenModifiers) {
            if (modifier.type == Modifier.ModifierType.PERCENT) {
                dmg *= modifier.modifier;
                if (modifier.oneTime) {
                    toRemoveAt.Add(modifier);
                }
            }
        }

        foreach (Modifier modifier in toRemoveAt) {
            damageTakenModifiers.Remove(modifier);
        }
        toRemoveAt.Clear(); //Clear out the list... don't add more memory

        // Immortality rejects only a hit that would be fatal; smaller hits still deal damage.
        if(immortal > 0.0f && (health - dmg <= 0.0f)) {
            return false;
        }
        //Credit a hit to the attacker
        GameStats.instance.CreditHit(ball.player.playerID);

        ball.GetHitEffects(this);
        health -= dmg;
        playerUI.LoseHealth(dmg);
        if (health <= 0.0f) {
            Die(ball);
            GameStats.instance.CreditKill(ball.player.playerID);
        } else {
            GameObject particle = Instantiate(hitParticlePrefab) as GameObject;
            particle.transform.position = transform.position;
            particle.transform.LookAt(transform.position + ball.ballVelocity);
            GetComponent<CharacterControllerPhysics>().AddForce(ball.ballVelocity);
            SoundSourcer.instance.PlayRandomSound(new AudioClip[] { SoundSourcer.instance.playerHit1Clip, SoundSourcer.instance.playerHit2Clip, SoundSourcer.instance.playerHit3Clip}, transform.position);
        }
        ball.Despawn();
        return true;
	}

    /*
     * Handles all logic that has to do with the player dying/reaching 0 hp etc.
     * Hide the main body and show respawn timers and particles etc. 
     * Decrements the stock lives.
     */
    private void Die(Dodgeball ball) {
        // Scale snaps back to 1 here because FixedUpdate, which normally eases it, does not run
        // while dead; expectedScaleSize is reset later by Respawn through ClearAllModifiers.
        robotTransform.localScale = Vector3.one;
        ((CapsuleCollider)collider).radius = 0.5f * robotTransform.localScale.x;
        effectsParent.SetActive(false);
        GameStats.instance.CreditDeath(playerID);
        stockLives--;
        // BroadcastMessage also reaches children, while Respawn uses SendMessage, which reaches
        // only this object's components.
        BroadcastMessage("AliveState", false, SendMessageOptions.DontRequireReceiver);
        alive = false;
        StopMovement();
        if (heldBall) {
            heldBall.Drop();
            heldBall = null;
        }

        GameObject particle = Instantiate(fireworksParticlePrefab) as GameObject;
        particle.transform.position = transform.position;
        particle.transform.LookAt(transform.position + ball.ballVelocity);

        //Enable the ragdoll
        transform.Find("Visuals").gameObject.SetActive(false); //Deactivate visuals
        transform.Find("Robot").animation.enabled = false; //Deactivate animation
        robotRagdollScript.EnableRagdoll();

        robotRagdollScript.DisconnectRagdoll();
        // The force origin is one unit back along the ball's path and its size follows the ball's
        // speed.
        robotRagdollScript.ApplyDeathForce(transform.position - ball.ballVelocity.normalized, ball.ballVelocity.magnitude);

        SoundSourcer.instance.PlayRandomSound(new AudioClip[] { SoundSourcer.instance.playerDeathClip, SoundSourcer.instance.playerDeath2Clip}, transform.position);
        GetComponent<Respawn>().StartRespawn();
    }

    /*
     * Catches the ball and have it attached to the player just like we would when we picked the ball up
     */
    private void Catch(Dodgeball ball) {
        // Any held ball is dropped first so the caught ball can take its place.
        if (heldBall) {
            heldBall.Drop();
            heldBall = null;
        }
        PickupBall(ball);
    }

    /*
     * === PURGE: Removes all negative effects ===
     */
    public void Purge() {
        // Negative means above neutral for damage taken and below neutral for the other lists,
        // where neutral is 1 for percent and 0 for direct. For scale only growth is removed and
        // its factor undone. Powerup icons are switched off by the next UpdateModifiers once a
        // list is empty.
        foreach(Modifier modifier in damageTakenModifiers) {
            if(modifier.modifier > (modifier.type == Modifier.ModifierType.PERCENT ? 1 : 0)) {
                toRemoveAt.Add(modifier);
            }
        }
        foreach (Modifier modifier in toRemoveAt) {
            damageTakenModifiers.Remove(modifier);
        }
        toRemoveAt.Clear(); //Clear out the list... don't add more memory

        foreach (Modifier modifier in damageDealtModifiers) {
            if (modifier.modifier < (modifier.type == Modifier.ModifierType.PERCENT ? 1 : 0)) {
                toRemoveAt.Add(modifier);
            }
        }
        foreach (Modifier modifier in toRemoveAt) {
            damageDealtModifiers.Remove(modifier);
        }
        toRemoveAt.Clear(); //Clear out the list... don't add more memory

        foreach (Modifier modifier in moveSpeedModifiers) {
            if (modifier.modifier < (modifier.type == Modifier.ModifierType.PERCENT ? 1 : 0)) {
                toRemoveAt.Add(modifier);
            }
        }
        foreach (Modifier modifier in toRemoveAt) {
            moveSpeedModifiers.Remove(modifier);
        }
        toRemoveAt.Clear(); //Clear out the list... don't add more memory

        foreach (Modifier modifier in throwSpeedModifiers) {
            if (modifier.modifier < (modifier.type == Modifier.ModifierType.PERCENT ? 1 : 0)) {
                toRemoveAt.Add(modifier);
            }
        }
        foreach (Modifier modifier in toRemoveAt) {
            throwSpeedModifiers.Remove(modifier);
        }
        toRemoveAt.Clear(); //Clear out the list... don't add more memory

        foreach (Modifier modifier in scaleSizeModifier) {
            if (modifier.modifier > (modifier.type == Modifier.ModifierType.PERCENT ? 1 : 0)) {
                expectedScaleSize /= modifier.modifier;
                toRemoveAt.Add(modifier);
            }
        }
        foreach (Modifier modifier in toRemoveAt) {
            scaleSizeModifier.Remove(modifier);
        }
        toRemoveAt.Clear(); //Clear out the list... don't add more memory

        // Multiplying by zero ends any silence.
        GetComponent<DefensiveAbility>().MultiplySilence(0.0f);
        GetComponent<OffensiveAbility>().MultiplySilence(0.0f);
        this.throwBlock = 0.0f;

        BroadcastMessage("PurgeThrow", SendMessageOptions.DontRequireReceiver);
    }

    /*
     * === RETAIN: Multiply all status durations by a given amount ===
     */
    public void Retain(float multiplier) {
        // Scales every remaining duration: 2.0 doubles what is left, 0 ends timed modifiers on the
        // next step and status timers at once.
        foreach (Modifier modifier in damageTakenModifiers) {
            modifier.duration *= multiplier;
        }
        foreach (Modifier modifier in damageDealtModifiers) {
            modifier.duration *= multiplier;
        }
        foreach (Modifier modifier in moveSpeedModifiers) {
            modifier.duration *= multiplier;
        }
        foreach (Modifier modifier in throwSpeedModifiers) {
            modifier.duration *= multiplier;
        }
        foreach (Modifier modifier in scaleSizeModifier) {
            modifier.duration *= multiplier;
        }
        GetComponent<DefensiveAbility>().MultiplySilence(multiplier);
        GetComponent<OffensiveAbility>().MultiplySilence(multiplier);
        this.throwBlock *= multiplier;
        jam *= multiplier;
        immortal *= multiplier;
        invulnerable *= multiplier;
        catching *= multiplier;
        BroadcastMessage("RetainThrow", multiplier, SendMessageOptions.DontRequireReceiver);
    }

    /*
     * Respawn the player, re-enable the visual models that were deactivated before, etc.
     * And then change all the relevant values and start the player movement again.
     */
	public void Respawn() {
        // ClearAllModifiers also zeroes invulnerability, so the respawn shield's invulnerability
        // must be registered after it. Movement returns only if no menu is open.
        effectsParent.SetActive(true);
        transform.Find("Robot").animation.enabled = true;
        health = maxHealth;
        playerUI.ResetHealth();
        alive = true;
        StartMovement();
        ClearAllModifiers();
        GetComponent<Targeting>().SetCanRotate(true);
        SendMessage("AliveState", true, SendMessageOptions.DontRequireReceiver);

        GameStats.instance.RequestNewStats(playerID);
        GameObject shield = (GameObject)Instantiate(respawnShieldPrefab);
        RegisterEffect(shield, Vector3.down * 2.0f, GameStats.instance.respawnShieldDuration);
        RegisterInvulnerable(GameStats.instance.respawnShieldDuration);
    }

    /// <summary>
    /// Resets the target scale to 1 but not the current scale, status icons or modifier visual
    /// effects.
    /// </summary>
    public void ClearAllModifiers() {
        damageTakenModifiers.Clear();
        damageDealtModifiers.Clear();
        moveSpeedModifiers.Clear();
        throwSpeedModifiers.Clear();
        scaleSizeModifier.Clear();
        expectedScaleSize = 1.0f;

        throwBlock = 0.0f;
        jam = 0.0f;
        immortal = 0.0f;
        invulnerable = 0.0f;
        catching = 0.0f;
    }

    /*
     * Fetches all the relevant stats passed from the game stats, used in round start stage. Takes human players or AI. 
     */
    public void SetStats(int damage, float throwSpeed, float sprint, float moveSpeed, int health, int playerID, int controller, int playerIndex, int team, bool ai) {
        // Outside stock rounds lives are -1; Die still decrements them, so there the value keeps
        // falling below -1.
        if(GameStats.instance.roundType == GameStats.RoundType.STOCK) {
            stockLives = GameStats.instance.roundDuration;
        } else {
            stockLives = -1;
        }

        // Controllers 0 to 2 map to human1 to human3 and any other value to human4; AI players get
        // none.
        ouyaPlayer = (ai ? OuyaPlayer.none : controller == 0 ? OuyaPlayer.human1 : controller == 1 ? OuyaPlayer.human2 : controller == 2 ? OuyaPlayer.human3 : OuyaPlayer.human4);
        this.damage = damage;
        this.health = health;
        this.maxHealth = health;
        this.moveSpeed = moveSpeed;
        this.throwSpeed = throwSpeed;
        this.sprint = sprint;
        this.maxSprint = sprint;
        // Regen per second grows with max stamina: 10 stamina gives 0.03 + 0.5 = 0.53 per second
        // before the global multiplier, against a sprint cost of about 1.0 per second.
        this.sprintRegen = (0.03f + 0.05f * sprint) * GameStats.instance.sprintRegenMultiplier;
        this.controller = controller;
        this.playerID = playerID;
        this.playerIndex = playerIndex;
        // IDs 0 to 7 get a fixed color; any other ID gets black.
        playerColor = (playerID == 0 ? player1Color : playerID == 1 ? player2Color : playerID == 2 ? player3Color : playerID == 3 ? player4Color :
            playerID == 4 ? player5Color : playerID == 5 ? player6Color : playerID == 6 ? player7Color : playerID == 7 ? player8Color : Color.black);
        this.team = team;
        isAI = ai;
        respawnPoint = transform.position;
    }

    /*
     * Fetches all the relevant stats passed from the game stats, used mid in round
     */
    public void SetStats(int damage, float throwSpeed, float sprint, float moveSpeed, int health) {
        // Keeps identity, team and controls; health and stamina are reset to the new maximums.
        this.damage = damage;
        this.health = health;
        this.maxHealth = health;
        this.moveSpeed = moveSpeed;
        this.throwSpeed = throwSpeed;
        this.sprint = sprint;
        this.maxSprint = sprint;
        this.sprintRegen = (0.03f + 0.05f * sprint) * GameStats.instance.sprintRegenMultiplier;
    }

    /// <summary>
    /// A timed stat change. PERCENT multiplies, with 1 as neutral; DIRECT adds, with 0 as neutral.
    /// Duration is in seconds and counts down in UpdateModifiers; one-time modifiers are removed by
    /// the first code that applies them.
    /// </summary>
    private class Modifier {
        public enum ModifierType { PERCENT, DIRECT};
        public ModifierType type;
        public float modifier;
        public float duration;
        public bool oneTime;
        public GameObject visualEffect;

        public Modifier(float modifier, float duration, bool oneTimeOnly, GameObject visualEffect) {
            this.modifier = modifier;
            this.duration = duration;
            this.oneTime = oneTimeOnly;
            this.visualEffect = visualEffect;
        }
    }

    private class PercentModifier: Modifier {
        public PercentModifier(float modifier, float duration, bool oneTimeOnly, GameObject visualEffect): base(modifier, duration, oneTimeOnly, visualEffect) {
            type = ModifierType.PERCENT;
        }
    }

    private class DirectModifier: Modifier {
        public DirectModifier(float modifier, float duration, bool oneTimeOnly, GameObject visualEffect): base(modifier, duration, oneTimeOnly, visualEffect){
            type = ModifierType.DIRECT;
        }
    }
}
