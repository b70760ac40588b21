/*
 * On StartAnimation the marker shrinks from twice to normal world size while its spin eases from
 * 90 to 0 degrees over half a second. It then hides, shows between 0.6 and 0.7 seconds, and shows
 * for good after 0.8. When idle, Update holds the spin at 0.
 */
using UnityEngine;

public class TargetIndicator : MonoBehaviour {

	private bool animating = false;
	private float timePassed;
	private int phase;

	void Update() {
		if (animating) {
			timePassed += Time.deltaTime;
			if (phase==0) {
				SetRotation(90-Mathf.Sin(Mathf.PI*Mathf.Min(timePassed,0.5f))*90f);
				SetGlobalScale(Mathf.Max(new float[] { 2f-timePassed*2f, 1f }));
				if (timePassed>0.5f) {
					phase = 1;
					renderer.enabled = false;
				}
			} else if (phase==1) {
				if (timePassed>0.8f) {
					animating = false;
					renderer.enabled = true;
					SetRotation(0f);
				} else if (timePassed>0.6f) {
					phase = 2;
					renderer.enabled = true;
				}
			} else if (phase==2) {
				SetRotation(0f);
				if (timePassed>0.7f) {
					phase = 1;
					renderer.enabled = false;
				}
			}
		} else {
			SetRotation(0f);
		}
	}

	public void StartAnimation() {
		SetGlobalScale(2f);
		SetRotation(90f);
		animating = true;
		timePassed = 0;
		phase = 0;
	}

	private void SetRotation(float val) {
		transform.eulerAngles = new Vector3(270,val,0);
	}

	private void SetGlobalScale(float val) {
		Vector3 scale = Vector3.one*val;
		// Divides out every ancestor's local scale so the world size equals val; for example, val
		// 2 under a parent scaled 4 gives a local scale of 0.5.
		for (Transform parent = transform.parent; parent!=null; parent = parent.parent) {
			scale = new Vector3(scale.x/parent.localScale.x, scale.y/parent.localScale.y, scale.z/parent.localScale.z);
		}
		transform.localScale = scale;
	}
}
