/*
 * Turns this object about its y-axis each frame toward one look goal and reports whether it is
 * facing that goal. The goal can be a GameObject, a world point, a fixed direction, or the current
 * movement input that the parent's AIMove reads from CharacterInputController. Each setter
 * switches the mode and clears facing. Each setter also releases the Targeting lock, except when a
 * lock-on look is requested for the object Targeting already holds. Init must run before Update or
 * any setter, because it assigns parent and targeting.
 */
using UnityEngine;

public class AILook : MonoBehaviour 
{
	enum LOOK
	{
		LOOK_NULL = 0,
		LOOK_TARGET = 1,
		LOOK_POINT = 2,
		LOOK_DIRECTION = 3,	// Based off WorldMap y-axis
		LOOK_FORWARD = 4
	}
	
	private AI parent;
	
	private Targeting targeting;

	private LOOK look = LOOK.LOOK_NULL;

	private GameObject LOOK_target;
	private Vector3 LOOK_point, LOOK_direction;

	private bool lockonTarget = false;
	/// <summary>
	/// Seconds left before the next lock-on attempt. It starts at 0, so the first attempt happens
	/// on the first eligible frame.
	/// </summary>
	private float relockonDelay = 0;

	private bool facing;
	private bool lockedOn;

	void Update () 
	{
		switch (look)
		{
		case LOOK.LOOK_TARGET:
			if (lockonTarget && !lockedOn 
				&& targeting.AITarget(LOOK_target) < 2)
			{
				// A failed attempt (no lock, or a lock on some other object) is undone and retried
				// 0.5 s later.
				if ((relockonDelay -= Time.deltaTime) <= 0)
				{
					targeting.LockOnTarget();
					if (targeting.IsLockedOn()
						&& LOOK_target == targeting.GetLockedTarget())
					{
						lockedOn = true;
					}
					else
					{
						targeting.UnlockTarget();
						relockonDelay = 0.5f;
					}
				}
			}

			// This check runs only after the lock-on block above, so a destroyed target skips
			// rotation and leaves facing unchanged.
			if (LOOK_target == null) return;

			// angle_diff compares whole euler vectors, so x and z tilt count toward it too.
			// Example: yaw 350 with a target yaw of 10 gives a diff of 340; since 350 > 180, the
			// target becomes 370, and the lerp turns 20 degrees instead of 340.
			Vector3 target_angle = new Vector3(0, AngleDir(Vector3.forward, LOOK_target.transform.position - transform.position));
			float angle_diff = Vector3.Distance(transform.eulerAngles, target_angle);

			if (angle_diff > 180)
			{
				if (transform.eulerAngles.y > 180)
					target_angle.y += 360;
				else
					target_angle.y -= 360;
			}

			// This eases toward the goal. At 60 fps it closes about 8% of the remaining gap per
			// frame.
			transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, target_angle, Time.deltaTime*5);

			float distance = Vector3.Distance(transform.position, LOOK_target.transform.position);
			// Within 5 units the facing test allows 15 degrees; farther away it allows 5 degrees.
			if (distance < 5)
				facing = (angle_diff < 15);
			else
				facing = (angle_diff < 5);

			break;

		case LOOK.LOOK_POINT:
			target_angle = new Vector3(0, AngleDir(Vector3.forward, LOOK_point - transform.position));
			angle_diff = Vector3.Distance(transform.eulerAngles, target_angle);

			if (angle_diff > 180)
			{
				if (transform.eulerAngles.y > 180)
					target_angle.y += 360;
				else
					target_angle.y -= 360;
			}

			transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, target_angle, Time.deltaTime*5);

			distance = Vector3.Distance(transform.position, LOOK_point);
			if (distance < 5)
				facing = (angle_diff < 15);
			else
				facing = (angle_diff < 5);

			break;

		case LOOK.LOOK_DIRECTION:
			target_angle = new Vector3(0, AngleDir(Vector3.forward, LOOK_direction));
			angle_diff = Vector3.Distance(transform.eulerAngles, target_angle);

			if (angle_diff > 180)
			{
				if (transform.eulerAngles.y > 180)
					target_angle.y += 360;
				else
					target_angle.y -= 360;
			}

			transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, target_angle, Time.deltaTime*5);

			// A direction has no distance, so the tighter 5-degree test always applies.
			facing = (angle_diff < 5);

			break;

		case LOOK.LOOK_FORWARD:
			target_angle = new Vector3(0, AngleDir(Vector3.forward, parent.aiMove.GetCurrentDirection()));
			angle_diff = Vector3.Distance(transform.eulerAngles, target_angle);

			if (angle_diff > 180)
			{
				if (transform.eulerAngles.y > 180)
					target_angle.y += 360;
				else
					target_angle.y -= 360;
			}

			transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, target_angle, Time.deltaTime*5);

			facing = (angle_diff < 5);

			break;
		case LOOK.LOOK_NULL:
			facing = false;
			break;
		}
	}

	public bool IsFacingTarget()
	{
		return facing;
	}

	public bool IsLockedOn()
	{
		return lockedOn;
	}

	/// <summary>
	/// Returns null in every mode except target mode.
	/// </summary>
	public GameObject GetCurrentFacingTarget()
	{
		if (look == LOOK.LOOK_TARGET) return LOOK_target;
		return null;
	}

	/// <summary>
	/// Sweeps a 0.5-radius sphere from 0.25 units behind this object toward the point, stopping 0.5
	/// short of it, on parent.defaultLayer. For a point 10 units away the sweep covers 9.5 units.
	/// Only hits tagged "Obstacle" count.
	/// </summary>
	public bool IsVisionObstructed(Vector3 point)
	{
		Vector3 obstructedRayEnd = point - transform.position;
		RaycastHit[] obstructHits = Physics.SphereCastAll(transform.position - obstructedRayEnd.normalized*0.25f, 0.5f, point - transform.position, Vector3.Distance(point, transform.position) - 0.5f, (int)parent.defaultLayer);

		for (int i=0; i<obstructHits.Length; i++)
		{
			if (obstructHits[i].collider.tag == "Obstacle")
				return true;
		}

		return false;
	}

	public void StopLooking()
	{
		targeting.UnlockTarget ();
		lockedOn = false;
		look = LOOK.LOOK_NULL;
	}
	
	public void SetLookTarget(GameObject obj, bool lockon=false)
	{
		// The current lock survives only when lock-on is requested and obj is already the locked
		// target, so re-issuing the same enemy keeps the lock.
		if (!lockon || obj != targeting.GetLockedTarget ()) 
		{
			targeting.UnlockTarget ();
			lockedOn = false;
		}

		LOOK_target = obj;
		look = LOOK.LOOK_TARGET;
		facing = false;
		lockonTarget = lockon;
	}
	
	public void SetLookPoint(Vector3 point)
	{
		targeting.UnlockTarget ();
		lockedOn = false;
		LOOK_point = point;
		look = LOOK.LOOK_POINT;
		facing = false;
	}
	
	public void SetLookDirection(Vector3 direction)
	{
		targeting.UnlockTarget ();
		lockedOn = false;
		LOOK_direction = direction;
		look = LOOK.LOOK_DIRECTION;
		facing = false;
	}

	public void SetLookForward()
	{
		targeting.UnlockTarget ();
		lockedOn = false;
		look = LOOK.LOOK_FORWARD;
		facing = false;
	}
	
	/// <summary>
	/// Returns the clockwise yaw from dir1 to dir2 in the range [0, 360), using the sign of the
	/// cross product's y. Example: forward to right gives a cross y of 1 and a result of 90;
	/// forward to left gives -1, so the result is 360-90=270.
	/// </summary>
	private float AngleDir(Vector3 dir1, Vector3 dir2)
	{
		if(Vector3.Cross(dir1,dir2).y >=0)
		{
			return Vector3.Angle(dir1, dir2);
		}
		else
		{
			return 360-Vector3.Angle(dir1, dir2);
		}
	}
	
	public void Init(AI parent)
	{
		this.parent = parent;

		targeting = GetComponent<Targeting> ();
	}
}
