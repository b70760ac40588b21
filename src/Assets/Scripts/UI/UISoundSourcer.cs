/*
 * Chooses and starts a background track for a menu screen, and plays UI feedback clips through a
 * child audio source. On the main menu, Start picks one of three clips at random and turns on
 * pitch drifting only for the first. Update glides the background pitch toward a target. After 20
 * seconds at that target, it picks a new target of opposite sign. The Play methods use the sign of
 * the background pitch to choose between forward and reversed clips, so Start must run before
 * them.
 */
using UnityEngine;

public class UISoundSourcer : MonoBehaviour
{
    #region audioclips
    public enum WhichUI
    {
        MAIN_MENUI_UI,
        UPGRADES_UI
    }

    public AudioClip mainMenuClip;
    public AudioClip mainMenuClip1;
    public AudioClip mainMenuClip2;
    public AudioClip upgradesUIClip;

    public AudioClip forwardClip;
    public AudioClip forwardReversedClip;
    public AudioClip backwardClip;
    public AudioClip backwardReversedClip;
    public AudioClip moveClip;
    public AudioClip moveReversedClip;
    public AudioClip blockedClip;
    public AudioClip blockedReversedClip;
    #endregion

    /// <summary>
    /// Audio source on the child named PositivePitchSoundSourcer; its pitch is kept at the absolute
    /// value of the main pitch, so one-shots never play backward.
    /// </summary>
    private AudioSource positivePitcher;

    private bool pitchAudio;
    private float pitchDestination = 1;
    private float flipCounter = 0;

    public WhichUI whichUI;

	// Use this for initialization
	void Start () 
    {
        if (whichUI == WhichUI.MAIN_MENUI_UI)
        {
            // Random.value spans 0 to 1 inclusive, so the three branches cover every roll with
            // weights of 60%, 20% and 20%.
            float random = Random.value;
            if (random <= 0.6f)
            {
                pitchAudio = true;
                audio.clip = mainMenuClip;
            }

            else if (random <= 0.8f)
            {
                pitchAudio = false;
                audio.clip = mainMenuClip1;
            }

            else if (random <= 1)
            {
                pitchAudio = false;
                audio.clip = mainMenuClip2;
            }
        }
        else if (whichUI == WhichUI.UPGRADES_UI)
        {
            pitchAudio = false;
            audio.clip = upgradesUIClip;
        }

        positivePitcher = transform.Find("PositivePitchSoundSourcer").audio;

        // The delay is counted in samples; 88200 is two seconds at 44.1 kHz.
        audio.Play(88200);
	}

    void Update()
    {
        if (pitchAudio)
        {
            if (audio.pitch != pitchDestination)
            {
                if (pitchDestination > audio.pitch)
                {
                    // Pitch moves 2 units per second and is clamped so it never overshoots; going
                    // from 1 to -2 takes 1.5 seconds.
                    audio.pitch += Time.deltaTime * 2;
                    if (pitchDestination < audio.pitch)
                        audio.pitch = pitchDestination;
                }
                else
                {
                    audio.pitch -= Time.deltaTime * 2;
                    if (pitchDestination > audio.pitch)
                        audio.pitch = pitchDestination;
                }

                positivePitcher.pitch = Mathf.Abs(audio.pitch);
            }

            else
            {
                flipCounter += Time.deltaTime;
            }

            if (flipCounter > 20)
            {
                flipCounter = 0;
                // The sign alternates: a positive target yields one in -3 to -0.5, and a negative
                // target yields one in 0.5 to 3.
                pitchDestination = Random.Range(-3, -0.5f) * (pitchDestination > 0 ? 1 : -1);
            }
        }
    }

    #region PlayUIClips
    public void PlayForward()
    {
        // A zero or negative pitch means the background is playing backward, so the reversed clip
        // is chosen to match it.
        if (audio.pitch > 0)
            positivePitcher.PlayOneShot(forwardClip);
        else positivePitcher.PlayOneShot(forwardReversedClip);
    }

    public void PlayBackward()
    {
        if (audio.pitch > 0)
            positivePitcher.PlayOneShot(backwardClip);
        else positivePitcher.PlayOneShot(backwardReversedClip);
    }

    public void PlayMove()
    {
        if (audio.pitch > 0)
            positivePitcher.PlayOneShot(moveClip);
        else positivePitcher.PlayOneShot(moveReversedClip);
    }

    public void PlayBlocked()
    {
        if (audio.pitch > 0)
            positivePitcher.PlayOneShot(blockedClip);
        else positivePitcher.PlayOneShot(blockedReversedClip);
    }
    #endregion
}
