/*
 * Drives the reflect wall's hit feedback. GetPlayerAndTriggerHit plays a sound, restarts the
 * colour flash and returns the owning player, which Reflect assigns when it creates the wall. The
 * flash paints every vertex in the team colour and then fades it toward yellow.
 */
using UnityEngine;
using System.Collections;

public class ReflectEffect : MonoBehaviour {
	public Player playerScript;
	MeshFilter meshFilter;

	void Start() {
		meshFilter = transform.Find("Visual").GetComponent<MeshFilter>();
	}

	public Player GetPlayerAndTriggerHit() {
		SoundSourcer.instance.PlaySound(SoundSourcer.instance.reflectHitClip, transform.position);
		// Stopping the coroutine by name first means a new hit restarts the flash instead of
		// running two flashes at once.
		StopCoroutine("ReflectWallHit");
		StartCoroutine("ReflectWallHit");
		return playerScript;
	}

	IEnumerator ReflectWallHit() {
		Color startColor = playerScript.team == 0 ? Color.red : Color.blue;
		Color endColor = Color.yellow;
		Color[] vertColors = new Color[meshFilter.mesh.vertexCount];
		for (int a = 0; a < vertColors.Length; a++) vertColors[a] = startColor;
		meshFilter.mesh.colors = vertColors;
		while (startColor != endColor) {
			yield return new WaitForSeconds(0.03f);
			startColor = Color.Lerp(startColor, endColor, 0.06f);
			for (int a = 0; a < vertColors.Length; a++) vertColors[a] = startColor;
			meshFilter.mesh.colors = vertColors;
		}
	}
}
