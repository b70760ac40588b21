/*
 * Starts the object's default animation when InitObject is called.
 */
using UnityEngine;

public class JamObject : MonoBehaviour {
	public void InitObject() {
		animation.Play();
	}
}
