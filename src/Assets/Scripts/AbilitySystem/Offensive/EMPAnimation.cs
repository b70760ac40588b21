//EMPAnimation.cs: The pulse of the EMP ability. Silences the enemies it reaches and grows out over half a second.
using UnityEngine;
using System.Collections;

public class EMPAnimation : MonoBehaviour
{
	public const float RADIUS = 4f;
	public const float SILENCE_DURATION = 3f;
	public const float ANIMATION_TIME = 0.5f;
	
	private LayerMask enemyLayer;
	
	public void Init(int team)
	{
		// Builds a one-bit layer mask for the opposing team, so team 0 looks up layer "Team1" and
		// team 1 looks up "Team0". Init must run before StartAnimation, because a zero mask makes
		// the overlap find nothing.
		enemyLayer.value = (int)Mathf.Pow(2, LayerMask.NameToLayer("Team" + (1 - team)));
	}
	
	public IEnumerator StartAnimation()
	{
		// Every enemy inside the 4-unit radius is silenced at once, in the coroutine's first
		// frame. The growing scale below only draws the pulse.
		Collider[] hit = Physics.OverlapSphere(transform.position, RADIUS, enemyLayer);
		for (int i = 0; i < hit.Length; i++)
		{
			Player enemy = hit[i].GetComponent<Player>();
			if (enemy.alive)
			{
				enemy.RegisterSilence(SILENCE_DURATION);
				SoundSourcer.instance.PlaySound(SoundSourcer.instance.empHitClip, enemy.transform.position);
			}
		}
		
		for (float timer = 0; timer < ANIMATION_TIME; timer += Time.deltaTime)
		{
			// Scale grows linearly toward the 8-unit diameter. At timer 0.25 it is 4. The loop
			// exits before timer reaches 0.5, so the last scale stays just under 8.
			transform.localScale = Vector3.one * (2 * RADIUS * timer / ANIMATION_TIME);
			yield return null;
		}
	}
}
