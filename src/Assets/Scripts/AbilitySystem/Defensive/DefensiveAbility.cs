using UnityEngine;
using System.Collections;

/// <summary>
/// Ability base class
/// Every defensive ability extends this class.
/// Handles overarching ability features for defensive abilities.
/// </summary>
public class DefensiveAbility : MonoBehaviour {
	#region Class variables
	/// <summary>
	/// Both references are set in Start, before Init runs, so subclass Init code can use them.
	/// </summary>
	protected PlayerUI playerUI;
	protected Player playerScript;

	protected OuyaSDK.OuyaPlayer ouyaPlayer;
	
	//Variable for the ability cooldown time. Every ability must have this to specify the cooldown.
	protected float COOLDOWN_TIME;
	
	//Time left on the cooldown bar.
	protected float cooldown;
	
	//Silence time. This delays the cooldown time each frame and deactivates the player's ability.
	protected float silence;
	protected bool perpetualSilence = false;

	//Prevents activation of ability over and over if player is holding the ability button.
	private bool retrigger = true;
	#endregion
	
	protected virtual void Start() {
		playerUI = transform.GetComponent<PlayerUI>();
		playerScript = GetComponent<Player>();
		playerScript.defensiveAbility = this;
		// Controller 0, 1 and 2 map to players 1 to 3; any other value maps to player 4.
		ouyaPlayer = playerScript.controller == 0 ? OuyaSDK.OuyaPlayer.player1 : playerScript.controller == 1 ?
												 OuyaSDK.OuyaPlayer.player2 : playerScript.controller == 2 ?
												 OuyaSDK.OuyaPlayer.player3 : OuyaSDK.OuyaPlayer.player4;
		Init();   //Subclass Init methods are always run after the base Start method.
	}
	
	/// <summary>
	/// Triggers the ability if the AI needs to.
	/// Specific ability-related logic which makes an AI decides when it should use specific abilities.
	/// Should be called at the END of an AI's current move node or when a new move node comes in.
	/// AI should never use defensive abilities if they are being silenced.
	/// </summary>
	/// <param name="ai">AI.</param>
	public virtual void AIConsider(AI ai) {
		return;
	}

	/// <summary>
	/// Triggers the ability if the AI considers it must use its defensive ability.
	/// This is used when a ball comes flying towards the player. The AI should avoid this ball.
	/// </summary>
	/// <param name="ai">AI.</param>
	/// <param name="ball">Incoming ball.</param>
	/// <param name="timeDistance">Time until the ball will reach the AI if it doesn't move at all.</param>
	public virtual IEnumerator AIConsiderIncomingBall(AI ai, Dodgeball ball, float timeDistance) {
		yield break;
	}
	
	protected virtual void Init() {}

	protected virtual void Update() {
		//For human players, handle button events.
		if (!playerScript.isAI) HandleButtonEvent();

		//No ability updates for freeze state.
		if (Time.timeScale == 0) return;
		
		// Cooldown only counts down while silence is zero or below, so a silence pushes the whole
		// remaining cooldown back by its length.
		if (silence > 0) {
			//Trigger silence whenever you try to use the ability. Can only be triggered once until reactivation of button press.
			if (cooldown <= 0 && !playerScript.isAI && OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_A, ouyaPlayer)) {
				// Plays the silence feedback once per press, only when the ability would otherwise
				// be ready.
				if (retrigger) FlashSilence();
			} else {
				// GetButtonDown is true only on the press frame, so any frame without a fresh
				// press re-arms the feedback.
				retrigger = true;
			}
			// Perpetual silence freezes the counter, so it stays positive until
			// DisablePerpetualSilence is called.
			if (!perpetualSilence) silence -= Time.deltaTime;
		} else if (cooldown > 0) {
			cooldown -= Time.deltaTime;
		}
	}

	/// <summary>
	/// Silences the defensive ability. Sets the silence to at least duration.
	/// </summary>
	/// <param name="duration">Duration.</param>
	public void RegisterSilence(float duration) {
		// A shorter silence never cuts a longer one: 3 s left plus RegisterSilence(2) keeps 3 s.
		silence = Mathf.Max(silence, duration);
		playerUI.RegisterDefensiveSilence(silence);
	}

	#region Special silencing abilities
	/// <summary>
	/// Enable perpetual silence. This is triggered by the Quiet power.
	/// </summary>
	public void EnablePerpetualSilence() {
		perpetualSilence = true;
		// Forces silence above zero so Update treats the ability as silenced; once perpetual
		// silence ends, the leftover counts down normally.
		if (silence < 0) silence = 0.01f;
		else silence += 0.01f;
		playerUI.EnablePerpetualDefensiveSilence();
	}
	
	/// <summary>
	/// Disable perpetual silence. This is triggered by the Quiet power.
	/// </summary>
	public void DisablePerpetualSilence() {
		perpetualSilence = false;
		playerUI.DisablePerpetualDefensiveSilence();
	}
	#endregion

	/// <summary>
	/// Multiplies the silence.
	/// </summary>
	/// <param name="multiplier">Multiplier.</param>
	public void MultiplySilence(float multiplier) {
		// A silence at zero stays zero, so this only scales an active silence.
		silence *= multiplier;
	}

	/// <summary>
	/// On death, silence and cooldown are cleared so the ability is ready again.
	/// </summary>
	protected virtual void AliveState(bool alive) {
		if (!alive) {
			silence = 0;
			cooldown = 0;
			playerUI.RefreshDefensiveCooldown();
		}
	}

	/// <summary>
	/// Signals player that they can't use the ability as it is silenced.
	/// </summary>
	void FlashSilence() {
		retrigger = false;
		SoundSourcer.instance.PlaySound(SoundSourcer.instance.silencedClip, transform.position);
		playerUI.FlashDefensiveSilence();
	}
	
	/// <summary>
	/// Handles the player's (or Human player's) button event.
	/// </summary>
	void HandleButtonEvent() {
		// All five conditions must hold in the same frame.
		if (OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_A, ouyaPlayer) && !playerUI.InAMenu() && cooldown <= 0 && silence <= 0 && playerScript.alive) {
			ProcessButtonPress();
		}
	}

	/// <summary>
	/// Processes the button press.
	/// Subclasses of DefensiveAbility require this method to decide what happens when the player presses their defensive ability button.
	/// Method called from HandleButtonEvent if these conditions are true:
	/// 1. A controller button event occurs.
	/// 2. Not in a menu.
	/// 3. Cooldown is not active.
	/// 4. Silence is not active.
	/// 5. Player is alive.
	/// If not in singleplayer mode, add a check for whether Stunned or Dead as well in the child of this class.
	/// </summary>
	protected virtual void ProcessButtonPress() {
		return;
	}
}
