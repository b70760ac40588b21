/*
 * Aims a player and a lob target indicator that is a descendant of the player and is pushed along
 * its local z axis. Start must run first: it finds the indicator objects, tints them with the
 * player's color and reads per-player settings. Humans aim with the controller sticks and shoulder
 * buttons, while AI code calls AITarget. Update toggles lock-on for humans, and FixedUpdate turns
 * the player, moves the indicator, draws a player-to-indicator line while a shoulder button is
 * held, then pulls the indicator back inside the arena. LockOnTarget sets lockedTarget and
 * lockedPlayer, and UnlockTarget clears them.
 */
using UnityEngine;

public class Targeting : MonoBehaviour {
	/// <summary>
	/// Sets the sign of the shoulder-button distance change: ABSOLUTE keeps it as pressed,
	/// TEAM_BASED flips it for team 1, and RELATIVE flips it when the indicator lies at a lower
	/// world x than the player.
	/// </summary>
	public enum DistanceControlType {RELATIVE, TEAM_BASED, ABSOLUTE};
	private bool autoLookAhead, lockonDirectionOverride;
	private bool canRotate = true;
	private DistanceControlType controlType;
	public float maxDistance = 30;
	public float minDistance;
	private Player playerScript;
	private GameObject targetIndicator;
	private LayerMask opponentLayer;
	private Collider[] hit;
	public Transform lobIndicatorTransform;
	private LineRenderer lineRenderer;
	/// <summary>
	/// Last local z chosen with the shoulder buttons; once the buttons are released and the line is
	/// hidden, the indicator is snapped back to it, undoing moves made by other code.
	/// </summary>
	private float attemptedDistance = 25;
	//targeting architecture
	private GameObject lockedTarget;
	private Player lockedPlayer;
	
	// Use this for initialization
	void Start () {
		playerScript = GetComponent<Player>();
		lobIndicatorTransform = transform.Find("Visuals/LobTargetDestination");
		
		//color: 
		Color[] newColors = new Color[lobIndicatorTransform.GetComponent<MeshFilter>().mesh.vertexCount];
		for(int x = 0; x < newColors.Length; x++) {
			newColors[x] = playerScript.playerColor;
		}
		lobIndicatorTransform.GetComponent<MeshFilter>().mesh.colors = newColors;
		
		lineRenderer = lobIndicatorTransform.GetComponent<LineRenderer>();
		lineRenderer.SetColors(Color.white, playerScript.playerColor);
		// Bots get look-ahead, override and ABSOLUTE distance control; human settings come per
		// player index from GameStats.
		if (playerScript.isAI) {
			autoLookAhead = true;
			lockonDirectionOverride = true;
			controlType = DistanceControlType.ABSOLUTE;
		} else {
			autoLookAhead = GameStats.instance.playerAutoLookAhead[playerScript.playerIndex];
			lockonDirectionOverride = GameStats.instance.playerLockonDirectionOverride[playerScript.playerIndex];
			controlType = GameStats.instance.targetDistanceControl[playerScript.playerIndex];
		}
		//grab indicator itself
		targetIndicator = lobIndicatorTransform.Find("TargetIndicatorHolder/Player Target Indicator").gameObject;
		targetIndicator.name = (playerScript.isAI?"Bot ":"Player ") + playerScript.playerID + "Target Indicator";
		
		// Fixed at four entries, so it matches only a four-vertex indicator mesh; Unity needs a
		// colors array as long as vertexCount.
		Color[] newTargetIndicatorColors = new Color[4];
		for(int x = 0; x < newTargetIndicatorColors.Length; x++) {
			newTargetIndicatorColors[x] = playerScript.playerColor;
		}
		targetIndicator.GetComponent<MeshFilter>().mesh.colors = newTargetIndicatorColors;
		// Adds the bits of both team layers and removes the own team's bit, leaving only the
		// opponents. With Team0 on layer 8, Team1 on 9 and team 0: 256 + 512 - 256 = 512.
		opponentLayer.value = (int)(Mathf.Pow(2, LayerMask.NameToLayer("Team0"))+Mathf.Pow(2, LayerMask.NameToLayer("Team1"))-Mathf.Pow(2, LayerMask.NameToLayer("Team"+playerScript.team)));
	}
	
	public bool IsLockedOn() {
		return lockedTarget != null;
	}
	public GameObject GetLockedTarget() {
		return lockedTarget;
	}
	//woo unified AI target function based on high-level knowledge
	public float AITarget(GameObject target) {
		float distToTarget = Vector3.Distance(target.transform.position, transform.position);
		float distToIndicator = Vector3.Distance(lobIndicatorTransform.position, transform.position);
		
		if (distToTarget > distToIndicator) {
			lobIndicatorTransform.localPosition = new Vector3(0, 0, Mathf.Clamp(lobIndicatorTransform.localPosition.z + Mathf.Min(25 * Time.deltaTime, distToTarget - distToIndicator), minDistance, maxDistance));
		} else {
			lobIndicatorTransform.localPosition = new Vector3(0, 0, Mathf.Clamp(lobIndicatorTransform.localPosition.z - Mathf.Min(25 * Time.deltaTime, distToIndicator - distToTarget), minDistance, maxDistance));
		}
		
		return Vector3.Distance(target.transform.position, lobIndicatorTransform.position);
	}

	void Update () {
		if (playerScript.isAI) return;
		HandleButtonEvent();
	}
	
	void FixedUpdate () {
		// While rotation is disabled nothing runs, not even the bounds check.
		if(!canRotate) { return; }
		if(lockedTarget) { //Maintains lockon direction toward the target; the stick can still adjust the indicator
			//see if the target is close enough
			bool upLockonPressed = playerScript.isAI?false:OuyaExampleCommon.GetButton(OuyaSDK.KeyEnum.BUTTON_LB,playerScript.ouyaPlayer);
			bool downLockonPressed = playerScript.isAI?false:OuyaExampleCommon.GetButton(OuyaSDK.KeyEnum.BUTTON_RB,playerScript.ouyaPlayer);
			if ( upLockonPressed || downLockonPressed) {
				lineRenderer.SetPosition(0, new Vector3( transform.position.x,0.5f,transform.position.z) );
				lineRenderer.SetPosition(1, lobIndicatorTransform.position );
				if (!lineRenderer.enabled) { 
					lineRenderer.enabled = true; 
					lineRenderer.SetWidth(0.1f, 0.2f);
				}
			} else { 
				if (lineRenderer.enabled) { 
					lineRenderer.enabled = false;
				}
			}
			// If target is dead or jammed, unlock!
			if (!lockedPlayer.alive || lockedPlayer.IsJammed()) { UnlockTarget(); }
			else if ( Vector3.Distance( transform.position, lockedTarget.transform.position ) > minDistance && Vector3.Distance( transform.position, lockedTarget.transform.position ) < maxDistance) {
				
				// Factor fixedDeltaTime * 10, for example 0.2 at 0.02 s, closes a fifth of the gap
				// each step while keeping the indicator's own height.
				lobIndicatorTransform.position = Vector3.Lerp(lobIndicatorTransform.position, new Vector3(lockedTarget.transform.position.x, lobIndicatorTransform.position.y, lockedTarget.transform.position.z), Time.fixedDeltaTime * 10f);
				if (lockonDirectionOverride && !playerScript.isAI) {
					Vector3 newInput = new Vector3(OuyaExampleCommon.GetAxis(OuyaSDK.KeyEnum.AXIS_RSTICK_X,playerScript.ouyaPlayer),0,OuyaExampleCommon.GetAxis(OuyaSDK.KeyEnum.AXIS_RSTICK_Y,playerScript.ouyaPlayer));
					// Right stick nudges the indicator by up to 50 units per second on top of the
					// pull toward the target.
					lobIndicatorTransform.position += newInput * 50f * Time.fixedDeltaTime;
				}
				// LookAt turns the player and with it the indicator, so the indicator's world
				// position is saved and put back; zeroing x and z angles keeps the player upright,
				// turning only in yaw.
				Vector3 overridePriorToLook = lobIndicatorTransform.position;
				transform.LookAt(lobIndicatorTransform.position);
				transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,0);
				lobIndicatorTransform.position = overridePriorToLook;
			} else {
				UnlockTarget();
			}
		} else if (!playerScript.isAI) { //Controller Input
			Vector2 move = new Vector2(OuyaExampleCommon.GetAxis(OuyaSDK.KeyEnum.AXIS_RSTICK_X,playerScript.ouyaPlayer), OuyaExampleCommon.GetAxis(OuyaSDK.KeyEnum.AXIS_RSTICK_Y,playerScript.ouyaPlayer));
			// A squared magnitude of 0.25 means a stick deflection of 0.5; below that, look-ahead
			// falls back to the left stick.
			if (move.sqrMagnitude < 0.25f && autoLookAhead) {
				move = new Vector2(OuyaExampleCommon.GetAxis(OuyaSDK.KeyEnum.AXIS_LSTICK_X,playerScript.ouyaPlayer), OuyaExampleCommon.GetAxis(OuyaSDK.KeyEnum.AXIS_LSTICK_Y,playerScript.ouyaPlayer));
			}
			
			if (move.sqrMagnitude > 0.25f) {
				//Rotate player a little bit towards input direction
				
				float angleDifference = (Mathf.Atan2(move.y,move.x)-Mathf.Atan2(transform.forward.z,transform.forward.x)) * Mathf.Rad2Deg;
				while (angleDifference > 180) {
					angleDifference -= 360;
				}
				while (angleDifference < -180) {
					angleDifference += 360;
				}
				transform.Rotate(Vector3.down * angleDifference * Time.fixedDeltaTime *10f);
			}
			
			bool upPressed = OuyaExampleCommon.GetButton(OuyaSDK.KeyEnum.BUTTON_LB, playerScript.ouyaPlayer);
			bool downPressed = OuyaExampleCommon.GetButton(OuyaSDK.KeyEnum.BUTTON_RB, playerScript.ouyaPlayer);
			if (upPressed || downPressed) {
				//play animation
				if(!targetIndicator.animation.isPlaying) {
					targetIndicator.animation[targetIndicator.animation.clip.name].time = 0;
					targetIndicator.animation.Play();	
				}
				if (!lineRenderer.enabled) { lineRenderer.enabled = true; }
				
				lineRenderer.SetPosition(0, new Vector3( transform.position.x,0.5f,transform.position.z) );
				lineRenderer.SetPosition(1, lobIndicatorTransform.position );
				// LB gives -1 and RB +1; both held cancel to 0, which keeps the distance and the
				// middle line width.
				int modifier = ( upPressed ? -1 : 0 )+ ( downPressed ? 1 : 0);
				//modify sign if need be based on team or control type
				if (controlType == DistanceControlType.TEAM_BASED) {
					modifier *= playerScript.team == 0 ? 1 : -1;
				} else if (controlType == DistanceControlType.RELATIVE) {
					modifier *= lobIndicatorTransform.position.x > transform.position.x ? 1 : -1;
				}
				// 25 units per second, clamped to min/max; local y is set to 0.5 here, while
				// AITarget sets it to 0.
				lobIndicatorTransform.localPosition = new Vector3(0, 0.5f, Mathf.Clamp(lobIndicatorTransform.localPosition.z + modifier * 25f * Time.fixedDeltaTime, minDistance, maxDistance));
				attemptedDistance = lobIndicatorTransform.localPosition.z;
				
				if (modifier > 0) { //increasing
					lineRenderer.SetWidth(0.15f, 0.3f);
				} else if (modifier < 0) { //decreasing
					lineRenderer.SetWidth(0.05f, 0.1f);
				} else { // 0 - steady state
					lineRenderer.SetWidth(0.1f, 0.2f);
				}
			} else { 
				// First step after release resets the animation and hides the line; later steps
				// restore attemptedDistance.
				if (lineRenderer.enabled) {
					targetIndicator.animation.Stop();
					targetIndicator.transform.localScale = Vector3.one;
					targetIndicator.transform.localEulerAngles = new Vector3(270,0,0);
					lineRenderer.enabled = false;
				} else if (attemptedDistance != lobIndicatorTransform.localPosition.z) {
					lobIndicatorTransform.localPosition = new Vector3(0, 0.5f, attemptedDistance);
				}
			}
		}
		KeepIndicatorInBounds();
	}
	
	/// <summary>
	/// For each axis past 15, shortens the indicator's local z by the overshoot divided by that
	/// axis's share of the flat player-to-indicator direction. Example: overshoot 3 straight along
	/// x moves 3; at 45 degrees, 3 / 0.707 moves about 4.24.
	/// </summary>
	void KeepIndicatorInBounds() { //only checks against -15 -> 15
		//Check X
		if (Mathf.Abs(lobIndicatorTransform.position.x) > 15) {
			float amountToMove = Mathf.Abs(lobIndicatorTransform.position.x) - 15;
			Vector3 indicatorDirection = lobIndicatorTransform.position - transform.position;
			// This return also skips the Z check.
			if (indicatorDirection.x == 0) { return; }
			if (amountToMove > 15) { return; } //this means it's been reset since the last update, and taking it in would shoot the indicator recessive!
			indicatorDirection.y = 0;
			indicatorDirection.Normalize(); //only taking into account x,z
			float xFactor = Mathf.Abs(indicatorDirection.x);
			float distanceToMove = amountToMove / xFactor; 
			lobIndicatorTransform.localPosition = new Vector3(0, 0.5f, lobIndicatorTransform.transform.localPosition.z - distanceToMove );
		} 
		
		//check Z
		if ( Mathf.Abs(lobIndicatorTransform.position.z) > 15 ) {
			float amountToMove = Mathf.Abs(lobIndicatorTransform.position.z) - 15;
			Vector3 indicatorDirection = lobIndicatorTransform.position - transform.position;
			if (indicatorDirection.z == 0) { return; }
			if (amountToMove > 15) { return; } //this means it's been reset since the last update, and taking it in would shoot the indicator recessive!
			indicatorDirection.y = 0;
			indicatorDirection.Normalize(); //only taking into account x,z
			float zFactor = Mathf.Abs(indicatorDirection.z);
			float distanceToMove = amountToMove / zFactor; 
			lobIndicatorTransform.localPosition = new Vector3(0, 0.5f, lobIndicatorTransform.transform.localPosition.z - distanceToMove );
		}
	}

	public void LockOnTarget() {
		// Searches a radius of 10 around the indicator on opponent layers only.
		hit = Physics.OverlapSphere(lobIndicatorTransform.position, 10f, opponentLayer );
		for (int i = 0; i < hit.Length; i++) {
			// if it's close enough to the indicator, the player is close enough...
			if (Vector3.Distance( transform.position, hit[i].transform.position ) > minDistance && Vector3.Distance( transform.position, hit[i].transform.position ) < maxDistance)
			{
				// Keeps the hit nearest the indicator, compared with any current lock as well, so
				// a call while locked can switch targets.
				if (!lockedTarget || ( Vector3.Distance( lobIndicatorTransform.position, hit[i].transform.position) < Vector3.Distance( lobIndicatorTransform.position, lockedTarget.transform.position ) ) )
				{
					//ignore targets that are jammed!
					if (hit[i].GetComponent<Player>().IsJammed()) continue;
					lockedTarget = hit[i].gameObject;
					lockedPlayer = lockedTarget.GetComponent<Player>();
					//move indicator to player, reset to center
					targetIndicator.transform.parent = lockedTarget.transform;
					targetIndicator.transform.localPosition = new Vector3(0,0.1f,0);
					targetIndicator.animation[targetIndicator.animation.clip.name].time = 0;
					targetIndicator.animation.Play();
				}
			}
		}
	}

	public void UpdateScale(float oldScale, float newScale) {
		// Keeps the chosen distance proportional to scale: old 1, new 2 turns 10 into 20.
		attemptedDistance = attemptedDistance * newScale / oldScale;
		targetIndicator.transform.localScale = Vector3.one;
	}

	public void UnlockTarget() {
		// Returns the indicator to its holder at the holder's origin.
		targetIndicator.transform.parent = lobIndicatorTransform.Find("TargetIndicatorHolder");
		targetIndicator.transform.localPosition = Vector3.zero;
		lockedTarget = null;
		lockedPlayer = null;
		//little ugly, but basically set so that animation starts anew next time
		targetIndicator.animation.Stop();
		targetIndicator.transform.localScale = Vector3.one;
	}
	
	//SHORTCUT TO LOCKONS! pressing the lock button toggles target lock
	void HandleButtonEvent() {
		// Fires only on the press frame, so holding the button toggles once.
		if (OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_R3, playerScript.ouyaPlayer)) {
			if (lockedTarget) {
				UnlockTarget();
			} else {
				LockOnTarget ();
			}
		}
	}
	
	/// <summary>
	/// False makes FixedUpdate skip all aiming and bounds work.
	/// </summary>
	public void SetCanRotate(bool newVal) {
		canRotate = newVal;
	} 
	
	private void AliveState(bool alive) {
		// Death releases any lock, the same as UnlockTarget.
		if (!alive) {
			UnlockTarget();
		}
	}
}
