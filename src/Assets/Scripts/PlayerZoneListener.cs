/*
 * Tracks whether one player stands on a zone marker and rewards them while they stay. After a
 * short delay it picks the player slot from its own object name and takes the marker's centre from
 * its grandparent. In non-zone rounds it removes itself. Each frame it compares the player's x and
 * z distance to that centre against 2.5 units. On entry it recolours and animates the marker,
 * silences both abilities and makes the player clumsy; on death or leaving it undoes all of these.
 */
using UnityEngine;
using System.Collections;

public class PlayerZoneListener : MonoBehaviour
{
	private bool initialized = false;

	public Player playerListener;

	// This is the direct parent of the parent
	private Transform parentPosition;

	private bool playerIn = false;

	// Credits every 10s in
	private float counter = 0f;

	// Use this for initialization
	void Start()
	{
		StartCoroutine(DelayedStart());
	}

	IEnumerator DelayedStart()
	{
		// Until this wait ends, initialized stays false and Update does nothing.
		yield return new WaitForSeconds (0.05f);

		initialized = true;
		parentPosition = transform.parent.parent;

		// Initialize player script link on load
		int id = -1;
		switch (name) {
			case "ID 0" : id = 0; break;
			case "ID 1" : id = 1; break;
			case "ID 2" : id = 2; break;
			case "ID 3" : id = 3; break;
			case "ID 4" : id = 4; break;
			case "ID 5" : id = 5; break;
			case "ID 6" : id = 6; break;
			case "ID 7" : id = 7; break;
		}

		if (GameStats.instance.roundType != GameStats.RoundType.ZONES || GameStats.instance.UIs[id] == null)
		{
			// Removes only this component; the marker object stays.
			Destroy(this);
			yield break;
		}

		playerListener = GameStats.instance.UIs[id].playerScript;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!initialized)
			return;

		if (playerIn)
		{
			if (Time.timeScale != 0f)
			{
				counter += Time.deltaTime;

				if (counter >= 10f)
				{
					// Subtracting keeps the overshoot, so 10.03s leaves 0.03s toward the next hit.
					counter -= 10f;
					GameStats.instance.CreditHit(playerListener.playerID);
				}

				GameStats.instance.CreditZoneTimer(playerListener.team, Time.deltaTime);
			}

			// The exit test uses > 2.5 and the entry test uses < 2.5, so exactly 2.5 triggers
			// neither.
			if (!playerListener.alive || (Mathf.Abs(playerListener.transform.position.x - parentPosition.position.x) > 2.5f
			    || Mathf.Abs(playerListener.transform.position.z - parentPosition.position.z) > 2.5f))
				PlayerExit();
		}
		else if (playerListener.alive)
		{
			if (Mathf.Abs(playerListener.transform.position.x - parentPosition.position.x) < 2.5f &&
			    Mathf.Abs(playerListener.transform.position.z - parentPosition.position.z) < 2.5f)
				PlayerEnter();
		}
	}

	private void PlayerEnter()
	{
		renderer.material.color = playerListener.playerColor;
		playerIn = true;

		// Rewinds the clip so every entry plays from the start.
		animation[animation.clip.name].time = 0;
		animation.Play();

		playerListener.offensiveAbility.EnablePerpetualSilence();
		playerListener.defensiveAbility.EnablePerpetualSilence();

		playerListener.EnableClumsy();
	}

	private void PlayerExit()
	{
		renderer.material.color = Color.white;
		playerIn = false;

		animation.Stop();
		// Restores the marker's resting scale and position after the animation is stopped.
		transform.localScale = new Vector3(1f, 5f, 1f);
		transform.localPosition = Vector3.zero;

		playerListener.offensiveAbility.DisablePerpetualSilence();
		playerListener.defensiveAbility.DisablePerpetualSilence();

		playerListener.DisableClumsy();
	}
}
