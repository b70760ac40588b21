/*
 * Blends the legacy Animation clips of a robot's body, and of an optional separate arms Animation,
 * between idle, jog forward, jog backward and two strafe clips according to movement speed and
 * direction. UpdateAnimationBlend turns speed and angle into a target weight per clip and passes
 * each to a SetXWeight method. That method blends body and arms toward the target and caches it in
 * a currentXWeight field. GrabBall and ThrowBall read those cached weights to fade the arms'
 * locomotion clips out while a ball is held, and back in step with the body after it is thrown.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {
    protected const string IDLE_STRING = "Idle";
    protected const string JOG_FORWARD_STRING = "Jog Forward";
    protected const string JOG_BACKWARD_STRING = "Jog Backward";
    protected const string STRAFE_LEFT_STRING = "Strafe Left";
    protected const string STRAFE_RIGHT_STRING = "Strafe Right";
    protected const string ARMS_IDLE_STRING = "Arms_Idle";
    protected const string ARMS_JOG_FORWARD_STRING = "Arms_Jog Forward";
    protected const string ARMS_JOG_BACKWARD_STRING = "Arms_Jog Backward";
    protected const string ARMS_STRAFE_LEFT_STRING = "Arms_Strafe Left";
    protected const string ARMS_STRAFE_RIGHT_STRING = "Arms_Strafe Right";
    protected const string ARMS_GRAB_BALL = "Grab Ball";

    /// <summary>
    /// Every access to this is guarded by hasArms, so it may be left unassigned when hasArms is
    /// false.
    /// </summary>
    public Animation armsAnimation;
    public bool hasArms;
    /// <summary>
    /// When true, backward movement puts the cosine weight on the opposite strafe clip from the one
    /// forward movement uses.
    /// </summary>
    public bool reverseStrafe;

    /// <summary>
    /// Player on the parent object; it is read only for heldBall, and only when hasArms is true.
    /// </summary>
    protected Player playerScript;
    /// <summary>
    /// These cache the last target passed to each SetXWeight, not the live weight mid-fade; idle
    /// starts at 1, so a first idle request of 1 does nothing.
    /// </summary>
    protected float currentIdleWeight = 1;
    protected float currentJogForwardWeight;
    protected float currentJogBackwardWeight;
    protected float currentStrafeLeftWeight;
    protected float currentStrafeRightWeight;
    private float movingWeight; //For adjusting when initial movingWeight starts ramping up

	// Use this for initialization
	void Start () {
		// Requires a parent transform; if the parent has no Player, playerScript stays null and
		// the arm blends throw once hasArms is true.
		playerScript = transform.parent.GetComponent<Player>();
	}

    /// <summary>
    /// Speed is clamped to at most 1 and angle is read in degrees, with angles up to 90 feeding the
    /// right strafe and larger ones the left; forward selects the jog forward or jog backward
    /// clips.
    /// </summary>
    public void UpdateAnimationBlend(float speed, float angle, bool forward) {
        if (speed > 1) { speed = 1; }
        // At 0.2 or less the robot counts as standing: everything fades to idle over 0.5 s and the
        // ramp restarts from zero.
        if (speed <= 0.2) {
            SetIdleWeight(1, 0.5f);
            SetJogForwardWeight(0, 0.5f);
            SetJogBackwardWeight(0, 0.5f);
            SetStrafeLeftWeight(0, 0.5f);
            SetStrafeRightWeight(0, 0.5f);
            movingWeight = 0;
        }
        else {
            // The ramp adds 3 per second of Time.deltaTime, so from rest the locomotion weights
            // reach full strength after about a third of a second of calls.
            movingWeight = Mathf.Min(1.0f, movingWeight + Time.deltaTime * 3);
            SetIdleWeight(0, 0.5f);

            if (forward) {
                SetJogBackwardWeight(0, 0.5f);

                if (angle <= 90) {
                    // Example: angle 30, speed 1 and a finished ramp give jog 0.5 and strafe right
                    // about 0.866; at angle 90 the strafe weight is 0 and jog gets the full speed.
                    SetJogForwardWeight(Mathf.Sin(angle * Mathf.Deg2Rad) * speed * movingWeight, 0.5f);
                    SetStrafeRightWeight(Mathf.Cos(angle * Mathf.Deg2Rad) * speed * movingWeight, 0.5f);
                    SetStrafeLeftWeight(0, 0.2f);
                }
                else {
                    // Mirrors the case above using 180 minus angle, so angle 150 gives the same
                    // 0.5 jog but puts the 0.866 on strafe left.
                    SetJogForwardWeight(Mathf.Sin((180 - angle) * Mathf.Deg2Rad) * speed * movingWeight, 0.5f);
                    SetStrafeLeftWeight(Mathf.Cos((180 - angle) * Mathf.Deg2Rad) * speed * movingWeight, 0.5f);
                    SetStrafeRightWeight(0, 0.2f);
                }
            }
            else {
                SetJogForwardWeight(0, 0.5f);

                if (angle <= 90) {
                    SetJogBackwardWeight(Mathf.Sin(angle * Mathf.Deg2Rad) * speed * movingWeight, 0.5f);

                    // This branch swaps strafe sides for backward motion, and here the clip that
                    // gets the cosine fades in over 0.2 s instead of 0.5 s.
                    if (reverseStrafe) {
                        SetStrafeRightWeight(0, 0.5f);
                        SetStrafeLeftWeight(Mathf.Cos(angle * Mathf.Deg2Rad) * speed * movingWeight, 0.2f);
                    }
                    else {
                        SetStrafeRightWeight(Mathf.Cos(angle * Mathf.Deg2Rad) * speed * movingWeight, 0.5f);
                        SetStrafeLeftWeight(0, 0.2f);
                    }
                }
                else {
                    SetJogBackwardWeight(Mathf.Sin((180 - angle) * Mathf.Deg2Rad) * speed * movingWeight, 0.5f);
                    if (reverseStrafe) {
                        SetStrafeLeftWeight(0, 0.5f);
                        SetStrafeRightWeight(Mathf.Cos((180 - angle) * Mathf.Deg2Rad) * speed * movingWeight, 0.2f);
                    }
                    else
                    {
                        SetStrafeLeftWeight(Mathf.Cos((180 - angle) * Mathf.Deg2Rad) * speed * movingWeight, 0.5f);
                        SetStrafeRightWeight(0, 0.2f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Does nothing when the target equals the cached one. When the previous target was 0, the clip
    /// is rewound so it starts from its beginning. Arms blend only while no ball is held, which
    /// leaves the grab pose alone, but the cached weight is updated regardless; ThrowBall uses it
    /// to restore the arms.
    /// </summary>
    protected virtual void SetIdleWeight(float weight, float overTime) {
        if (currentIdleWeight != weight) {
            if (currentIdleWeight == 0) {
                animation[IDLE_STRING].time = 0;
                if (hasArms) {
                    armsAnimation[ARMS_IDLE_STRING].time = 0;
                }
            }

            if (hasArms && !playerScript.heldBall) {
                armsAnimation.Blend(ARMS_IDLE_STRING, weight, overTime);
            }
            animation.Blend(IDLE_STRING, weight, overTime);

            currentIdleWeight = weight;
        }
    }

    protected virtual void SetJogForwardWeight(float weight, float overTime) {
        if (currentJogForwardWeight != weight) {
            if (currentJogForwardWeight == 0) {
                animation[JOG_FORWARD_STRING].time = 0;
                if (hasArms) {
                    armsAnimation[ARMS_JOG_FORWARD_STRING].time = 0;
                }
            }

            if (hasArms && !playerScript.heldBall) {
                armsAnimation.Blend(ARMS_JOG_FORWARD_STRING, weight, overTime);
            }
            animation.Blend(JOG_FORWARD_STRING, weight, overTime);

            currentJogForwardWeight = weight;
        }
    }

    protected virtual void SetStrafeLeftWeight(float weight, float overTime) {
        if (currentStrafeLeftWeight != weight) {
            if (currentStrafeLeftWeight == 0) {
                animation[STRAFE_LEFT_STRING].time = 0;
                if (hasArms) {
                    armsAnimation[ARMS_STRAFE_LEFT_STRING].time = 0;
                }
            }

            if (hasArms && !playerScript.heldBall) {
                armsAnimation.Blend(ARMS_STRAFE_LEFT_STRING, weight, overTime);
            }
            animation.Blend(STRAFE_LEFT_STRING, weight, overTime);

            currentStrafeLeftWeight = weight;
        }
    }

    protected virtual void SetStrafeRightWeight(float weight, float overTime) {
        if (currentStrafeRightWeight != weight) {
            if (currentStrafeRightWeight == 0) {
                animation[STRAFE_RIGHT_STRING].time = 0;
                if (hasArms) {
                    armsAnimation[ARMS_STRAFE_RIGHT_STRING].time = 0;
                }
            }

            if (hasArms && !playerScript.heldBall) {
                armsAnimation.Blend(ARMS_STRAFE_RIGHT_STRING, weight, overTime);
            }
            animation.Blend(STRAFE_RIGHT_STRING, weight, overTime);

            currentStrafeRightWeight = weight;
        }
    }

    protected virtual void SetJogBackwardWeight(float weight, float overTime) {
        if (currentJogBackwardWeight != weight) {
            if (currentJogBackwardWeight == 0) {
                animation[JOG_BACKWARD_STRING].time = 0;
                if (hasArms) {
                    armsAnimation[ARMS_JOG_BACKWARD_STRING].time = 0;
                }
            }

            if (hasArms && !playerScript.heldBall) {
                armsAnimation.Blend(ARMS_JOG_BACKWARD_STRING, weight, overTime);
            }
            animation.Blend(JOG_BACKWARD_STRING, weight, overTime);

            currentJogBackwardWeight = weight;
        }
    }

    /// <summary>
    /// Does nothing without arms. Rewinds the grab clip and fades it in over 0.3 s, while fading
    /// out over 0.2 s each arm locomotion clip whose cached weight is above 0.
    /// </summary>
    public virtual void GrabBall() {
        if (!hasArms)
            return;

        armsAnimation[ARMS_GRAB_BALL].time = 0;
        armsAnimation.Blend(ARMS_GRAB_BALL, 1, 0.3f);

        if (currentIdleWeight > 0) {
            armsAnimation.Blend(ARMS_IDLE_STRING, 0, 0.2f);
        }
        if (currentJogForwardWeight > 0) {
            armsAnimation.Blend(ARMS_JOG_FORWARD_STRING, 0, 0.2f);
        }
        if (currentJogBackwardWeight > 0) {
            armsAnimation.Blend(ARMS_JOG_BACKWARD_STRING, 0, 0.2f);
        }
        if (currentStrafeLeftWeight > 0) {
            armsAnimation.Blend(ARMS_STRAFE_LEFT_STRING, 0, 0.2f);
        }
        if (currentStrafeRightWeight > 0) {
            armsAnimation.Blend(ARMS_STRAFE_RIGHT_STRING, 0, 0.2f);
        }
    }

    /// <summary>
    /// Replays the grab clip from its start. Then, for each locomotion clip with a positive cached
    /// weight, it copies the body clip's playback time onto the arm clip so the two are in phase.
    /// It fades that arm clip back to the cached weight plus 0.01 over 0.2 s.
    /// </summary>
    public virtual void ThrowBall() {
        if (!hasArms)
            return;

        armsAnimation[ARMS_GRAB_BALL].time = 0;
        armsAnimation.Blend(ARMS_GRAB_BALL, 1, 0.2f);

        if (currentIdleWeight > 0) {
            armsAnimation[ARMS_IDLE_STRING].time = animation[IDLE_STRING].time;
            armsAnimation.Blend(ARMS_IDLE_STRING, currentIdleWeight + 0.01f, 0.2f);
        }
        if (currentJogForwardWeight > 0) {
            armsAnimation[ARMS_JOG_FORWARD_STRING].time = animation[JOG_FORWARD_STRING].time;
            armsAnimation.Blend(ARMS_JOG_FORWARD_STRING, currentJogForwardWeight + 0.01f, 0.2f);
        }
        if (currentJogBackwardWeight > 0) {
            armsAnimation[ARMS_JOG_BACKWARD_STRING].time = animation[JOG_BACKWARD_STRING].time;
            armsAnimation.Blend(ARMS_JOG_BACKWARD_STRING, currentJogBackwardWeight + 0.01f, 0.2f);
        }
        if (currentStrafeLeftWeight > 0) {
            armsAnimation[ARMS_STRAFE_LEFT_STRING].time = animation[STRAFE_LEFT_STRING].time;
            armsAnimation.Blend(ARMS_STRAFE_LEFT_STRING, currentStrafeLeftWeight + 0.01f, 0.2f);
        }
        if (currentStrafeRightWeight > 0) {
            armsAnimation[ARMS_STRAFE_RIGHT_STRING].time = animation[STRAFE_RIGHT_STRING].time;
            armsAnimation.Blend(ARMS_STRAFE_RIGHT_STRING, currentStrafeRightWeight + 0.01f, 0.2f);
        }
    }
}
