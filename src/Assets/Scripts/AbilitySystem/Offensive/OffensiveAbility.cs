using UnityEngine;

/// <summary>
/// Ability base class
/// Every offensive ability extends this class.
/// Handles overarching ability features for offensive abilities.
/// </summary>
public class OffensiveAbility : MonoBehaviour {
	#region Class variables
	protected PlayerUI playerUI;
	protected Player playerScript;

	//Variable for the ability cooldown time. Every ability must have this to specify the cooldown.
	protected float COOLDOWN_TIME;

	//Time left on the cooldown bar.
	protected float cooldown;

	//Silence time. This delays the cooldown time each frame and deactivates the player's ability.
	protected float silence;
	protected bool perpetualSilence = false;

	//Prevents activation of ability over and over if player is holding the ability trigger.
	private bool retrigger = true;
	#endregion

	/// <summary>
	/// Subclasses that override Start must call this, so that playerScript and playerUI exist
	/// before Init runs.
	/// </summary>
	protected virtual void Start() {
		playerUI = transform.GetComponent<PlayerUI>();
		playerScript = GetComponent<Player>();
		playerScript.offensiveAbility = this;
		Init();   //Subclass Init methods are always run after the base Start method.
	}

	public virtual void AIConsider(AI ai) {
		return;
	}

	protected virtual void Init() {}

	protected virtual void Update() {
		//For human players, handle trigger events.
		if (!playerScript.isAI) HandleButtonEvent();

		//No ability updates for freeze state.
		if (Time.timeScale == 0) return;

		// While silenced the cooldown is frozen. Perpetual silence also stops the silence itself
		// from draining.
		if (silence > 0) {
			if (!perpetualSilence) silence -= Time.deltaTime;
		} else if (cooldown > 0) {
			cooldown -= Time.deltaTime;
		}
	}

	public void RegisterSilence(float duration) {
		// Max keeps a shorter silence from cutting a longer one short.
		silence = Mathf.Max(silence, duration);
		playerUI.RegisterOffensiveSilence(silence);
	}

	public void EnablePerpetualSilence() {
		perpetualSilence = true;
		// Silence may have drained below zero. Forcing it positive makes Update treat the ability
		// as silenced at once.
		if (silence < 0) silence = 0.01f;
		else silence += 0.01f;
		playerUI.EnablePerpetualOffensiveSilence();
	}

	public void DisablePerpetualSilence() {
		perpetualSilence = false;
		playerUI.DisablePerpetualOffensiveSilence();
	}

	public void MultiplySilence(float multiplier) {
		silence *= multiplier;
	}

	protected virtual void AliveState(bool alive) {
		if (!alive) {
			// Death clears silence and cooldown, so the ability is ready on respawn.
			silence = 0;
			cooldown = 0;
			playerUI.RefreshOffensiveCooldown();
		}
	}

	void FlashSilence() {
		SoundSourcer.instance.PlaySound(SoundSourcer.instance.silencedClip, transform.position);
		playerUI.FlashOffensiveSilence();
	}

	//The left trigger is read as an axis: it fires once, then not again until released.
	void HandleButtonEvent() {
		if (OuyaExampleCommon.GetAxis(OuyaSDK.KeyEnum.BUTTON_LT, playerScript.ouyaPlayer) > 0.5f) {
			if (retrigger) {
				retrigger = false;
				if (silence > 0) {
					// A press while silenced only gives feedback, and only when the cooldown is
					// already over.
					if (cooldown <= 0) FlashSilence();
				} else if (!playerUI.InAMenu() && cooldown <= 0 && playerScript.alive) {
					ProcessButtonPress();
				}
			}
		} else {
			retrigger = true;
		}
	}

	protected virtual void ProcessButtonPress() {
		return;
	}
}
