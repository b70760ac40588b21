/*
 * Keeps the Animator's playback rate tied to the character's movement speed, dividing by 5 so a
 * speed of 5 plays at normal rate. Start must run first, since it fetches the Animator and Player
 * components the speed methods use.
 */
using UnityEngine;
using System.Collections;

#pragma warning disable 0219 // variable assigned but not used.
#pragma warning disable 0414 // private field assigned but not used.

// A simple external player controller that utilises the animator component
// to animate the player character
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(Animator))]
public class PlayerAnimatorController : MonoBehaviour
{		
	
	private Animator    anim;
	private CapsuleCollider col;
	private Player		playerScript;
	private float       curSpeed          = 0.0f;
	private float       curAngle          = 0.0f;
	private Vector3     lastPosition;
	private Vector3     curPosition;
	private bool 		canMove = true;
	private bool		squaredInput = true;
	private ArrayList	rewireList = new ArrayList();
	
	public void RegisterRewireObject( RewireObject ro )
	{
		// Duplicates are not checked, so one object can be registered twice.
		rewireList.Add(ro);
	}
	
	public void UnregisterRewireObject( RewireObject ro )
	{
		// Remove drops only the first match, so a twice-registered object needs two calls.
		if(rewireList.Contains(ro))
		{
			rewireList.Remove(ro);
		}
	}
	
	public void SetCharSpeed( float speed )
	{
	    // Speed 10 gives rate 2; speed 5 gives rate 1.
	    anim.speed = speed / 5;
	}
	
	public float GetCurSpeed()
	{
		// Undoes the divide by 5: curSpeed 1 at rate 2 returns 10.
		return (curSpeed * anim.speed) * 5;
	}
	
	void Start()
	{
	    anim = GetComponent<Animator>();
		playerScript = GetComponent<Player>();
	    curPosition = transform.position;
	    anim.speed = playerScript.moveSpeed / 5;
	    anim.SetFloat("CharSpeed", 5.0f);
	}
	
	public void StopMovement()
	{
		canMove = false;
		anim.SetFloat("Speed", 0.0f);
		curSpeed = 0.0f;
	}
	
	public void StartMovement()
	{
		// Only the flag is restored; the animator Speed zeroed by StopMovement stays 0.
		canMove = true;
	}
	
	void FixedUpdate ()
	{
	}
	
	public void SetCanMove( bool newVal )
	{
	   canMove = newVal;
	}
	
	private void AliveState( bool alive )
	{
	    canMove = alive;
	}
}
