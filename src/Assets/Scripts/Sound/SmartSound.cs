/*
 * Moves this object to a registered transform's position every 0.1 seconds; RegisterTransform must
 * run before the first 0.1 seconds pass.
 */
using UnityEngine;

public class SmartSound : MonoBehaviour {

	private float timePassed;
	private Transform followingTransform;

	void Update () {
		if ((timePassed += Time.deltaTime) >= 0.1f) {
			timePassed -= 0.1f;
			transform.position = followingTransform.position;
		}
	}

	public void RegisterTransform(Transform followingTransform) {
		this.followingTransform = followingTransform;
	}
}
