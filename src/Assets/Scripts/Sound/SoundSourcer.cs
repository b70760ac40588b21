/*
 * Plays one-shot sounds for other code through the static instance set in Start. PlaySound plays a
 * clip at a point through Unity's temporary one-shot source and tunes that source; the random,
 * smart and dumb variants all go through it. Finish fades this object's own AudioSource to
 * silence.
 */
using UnityEngine;
using System.Collections;

public class SoundSourcer : MonoBehaviour {

	public static SoundSourcer instance;

	public AudioClip silverWingClip;

	public AudioClip dodgeballHitClip;

	public AudioClip dodgeballKnockClip;

	public AudioClip playerHit1Clip;
	public AudioClip playerHit2Clip;
	public AudioClip playerHit3Clip;
	public AudioClip playerDeathClip;
	public AudioClip playerDeath2Clip;
	public AudioClip throwClip;
	public AudioClip refreshClip;
	public AudioClip tickingClip;
	
	public AudioClip beaconPlaceClip;
	public AudioClip beaconBellClip;
	public AudioClip homingBeaconLaunchClip;
	
	public AudioClip powerThrowChargeClip;
	public AudioClip powerThrowLaunchClip;
	
	public AudioClip swipeClip;
	public AudioClip hookshotFireClip;
	public AudioClip hookshotRetractClip;
	public AudioClip empClip;
	public AudioClip empHitClip;
	public AudioClip relocateClip;
	public AudioClip cloakClip;
	public AudioClip jamClip;
	public AudioClip stunMissileWaveClip;
	public AudioClip powerupGrabClip;
	public AudioClip purgeClip;
	public AudioClip immortalClip;
	public AudioClip shrinkClip;
	public AudioClip growClip;
	public AudioClip NovaClip;
	public AudioClip reflectHitClip;
	
	public AudioClip homingBeaconPowerOnClip;
	public AudioClip homingBeaconDestroyClip;

	public AudioClip dashClip;

	public AudioClip silencedClip;

	public AudioClip chainsClip;
	public AudioClip forwardClip;
	
	private float realtimeTimer;
	
	private ArrayList transformListeners = new ArrayList();


	void Start() {
		instance = this;
	}

	public GameObject PlayRandomSound(AudioClip[] clips, Vector3 sourcePosition) {
		// Random.Range with ints excludes the upper bound, so any index from 0 to Length-1 can be
		// picked; an empty array throws.
		return PlaySound(clips[Random.Range(0,clips.Length)], sourcePosition);
	}

	public GameObject PlaySmartSound(AudioClip clip, Transform sourceTransform) {
		GameObject soundObject = PlaySound(clip, sourceTransform.position);
		// Parenting the sound to the source at zero offset makes it travel with that transform.
		soundObject.transform.parent = sourceTransform;
		soundObject.transform.localPosition = Vector3.zero;
		soundObject.audio.volume = 1f;
		return soundObject;
	}

	public GameObject PlaySound(AudioClip clip, Vector3 sourcePosition) {
		AudioSource.PlayClipAtPoint(clip, sourcePosition);
		// PlayClipAtPoint creates an object named One shot audio; renaming it below keeps the next
		// call's Find from matching this one again.
		GameObject soundObject = GameObject.Find("One shot audio");
		soundObject.name = clip.name;
		// Linear rolloff keeps full volume within 40 units and fades to silence at 200, and
		// doppler pitch shift is turned off.
		soundObject.audio.rolloffMode = AudioRolloffMode.Linear;
		soundObject.audio.minDistance = 40f;
		soundObject.audio.maxDistance = 200f;
		soundObject.audio.dopplerLevel = 0f;
		soundObject.audio.volume = 1f;
		return soundObject;
	}

	public GameObject PlayDumbSound(AudioClip clip) {
		return PlaySound(clip, transform.position);
	}

	public void Finish() {
		StartCoroutine(FinishCoroutine());
	}
	
	private IEnumerator FinishCoroutine() {
		realtimeTimer = Time.realtimeSinceStartup;
		while (audio.volume>0f) {
			// Lowers volume by the real seconds since the last frame divided by 6, so starting
			// from 1 it reaches 0 after about 6 seconds, even when timeScale is 0.
			audio.volume -= (Time.realtimeSinceStartup-realtimeTimer)/6f;
			realtimeTimer = Time.realtimeSinceStartup;
			yield return 0;
		}
	}
}
