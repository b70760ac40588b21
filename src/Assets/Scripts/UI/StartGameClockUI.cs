/*
 * Plays a one-shot countdown intro. A clock drops in from above the screen, and its hand sweeps a
 * full turn while a ticking sound plays. Then the G and O letters fly in from opposite edges,
 * squash and leave, the players are released with a bell, and the clock pops and shrinks away.
 * Each stage is started from the previous tween's onComplete callback, so the whole chain runs in
 * order from Start. The component finally destroys itself.
 */
using UnityEngine;
using System.Collections;

public class StartGameClockUI : MonoBehaviour 
{
	private UIButton startClock;
	private UIButton startClockHand;
	private UIButton gLetter;
	private UIButton oLetter;

	void Start ()
	{
		// Each image is sized to 15% of screen height, e.g. a 1080-pixel-tall screen gives 162 by
		// 162.
		startClock = UIButton.create("startClock.png","startClock.png",Screen.width,Screen.height);
		startClock.setSize(Screen.height * 0.15f,Screen.height * 0.15f);

		startClockHand = UIButton.create("startClockHand.png","startClockHand.png",Screen.width,Screen.height);
		startClockHand.setSize(Screen.height * 0.15f,Screen.height * 0.15f);
		// The hand is parented to the clock before centerize so it sits on the clock face.
		startClockHand.parentUIObject = startClock;
		startClockHand.centerize();

		gLetter = UIButton.create("GLetter.png","GLetter.png",Screen.width,Screen.height);
		gLetter.setSize(Screen.height * 0.15f,Screen.height * 0.15f);

		oLetter = UIButton.create("OLetter.png","OLetter.png",Screen.width,Screen.height);
		oLetter.setSize(Screen.height * 0.15f,Screen.height * 0.15f);
		

		//start the positioning to the start of the sequence
		startClock.positionFromTop(-0.2f);
		// The clock starts above the top edge and eases over one second to y = -0.425 × height,
		// e.g. -459 on a 1080-pixel-tall screen.
		startClock.positionTo(1,new Vector3(startClock.localPosition.x,-Screen.height * 0.425f),Easing.Quintic.easeOut,0.75f).onComplete = () => {
			//once in the middle, play sounds
			SoundSourcer.instance.PlayDumbSound(SoundSourcer.instance.tickingClip);

			//color the clock hand and rotate it for the first 2 seconds
			startClockHand.colorTo(1,Color.green,Easing.Linear.easeInOut,0).onComplete = () => {
				// Red only starts after the one-second green tween completes.
				startClockHand.colorTo(1,Color.red,Easing.Linear.easeInOut,0);
			};
			// The letters wait for this two-second full turn to finish.
			startClockHand.eulerAnglesTo(2,new Vector3(0,0,-360),Easing.Linear.easeInOut,0).onComplete = () => {
				//g and o letters fly in from left and right respectively
				gLetter.positionFromLeft(0);
				var aInfo = gLetter.anchorInfo;
				aInfo.UIxAnchor = UIxAnchor.RIGHT;
				aInfo.UIyAnchor = UIyAnchor.MIDDLE;
				gLetter.anchorInfo = aInfo;
				// 28 toggles at 0.03 seconds make about 0.84 seconds of flicker.
				StartCoroutine(BounceColor(gLetter,28,Color.red,Color.green));
				// G is anchored on its right and O on its left, so the two letters meet at the
				// middle.
				gLetter.positionTo(0.2f,new Vector3(Screen.width * 0.5f - gLetter.width,gLetter.localPosition.y),Easing.Linear.easeInOut,0).onComplete = () => {
					gLetter.positionFromCenter(0);
					aInfo = gLetter.anchorInfo;
					aInfo.UIxAnchor = UIxAnchor.RIGHT;
					aInfo.UIyAnchor = UIyAnchor.MIDDLE;
					gLetter.anchorInfo = aInfo;
					gLetter.scaleTo(0.35f,new Vector3(0.5f,1.5f,1.5f),Easing.Quintic.easeOut, 0).onComplete = () => {
						gLetter.scaleTo(0.15f,new Vector3(1,1,1),Easing.Quintic.easeIn,0);
						gLetter.positionTo(0.25f,new Vector3(gLetter.localPosition.x,gLetter.height),Easing.Linear.easeInOut, 0.1f).onComplete = () => {
						    gLetter.destroy();
						};
					};
				};
			
				oLetter.positionFromRight(0);
				aInfo = oLetter.anchorInfo;
				aInfo.UIxAnchor = UIxAnchor.LEFT;
				aInfo.UIyAnchor = UIyAnchor.MIDDLE;
				oLetter.anchorInfo = aInfo;
				StartCoroutine(BounceColor(oLetter,28,Color.blue,Color.green));
				oLetter.positionTo(0.2f,new Vector3(Screen.width * 0.5f,oLetter.localPosition.y),Easing.Linear.easeInOut,0).onComplete = () => {
					oLetter.positionFromCenter(0);
					
					aInfo = oLetter.anchorInfo;
					aInfo.UIxAnchor = UIxAnchor.LEFT;
					aInfo.UIyAnchor = UIyAnchor.MIDDLE;
					oLetter.anchorInfo = aInfo;

					oLetter.scaleTo(0.35f,new Vector3(0.5f,1.5f,1),Easing.Quintic.easeOut,0).onComplete = () => {
						oLetter.scaleTo(0.15f,new Vector3(1,1,1),Easing.Quintic.easeIn,0);
						// G exits upward and O exits downward, each after a 0.1-second delay.
						oLetter.positionTo(0.25f,new Vector3(oLetter.localPosition.x,-Screen.height),Easing.Linear.easeInOut,0.1f).onComplete = () => {
							oLetter.destroy();
						};
					};
				};

				//release players and play bell sound
				GameStats.instance.ReleasePlayers();
				SoundSourcer.instance.PlayDumbSound(SoundSourcer.instance.beaconBellClip);
				
				//center the clock and pop it
				startClock.positionCenter();
				// The pop and shrink take 0.8 seconds in total, and only then are the clock images
				// removed.
				startClock.scaleTo(0.45f,new Vector3(1.5f,1.5f,1.5f),Easing.Sinusoidal.easeOut,0).onComplete = () => {
					//w/e no particle effects, scale it to nothingness
					startClock.scaleTo(0.35f,Vector3.zero,Easing.Sinusoidal.easeIn,0).onComplete = () => {
						startClockHand.destroy();
						startClock.destroy();
						// This removes only this component, not its GameObject.
						Destroy(this);
					};
				};
			};
		};
	}

	/// <summary>
	/// Flips between the two colours every 0.03 seconds. A colour matching neither starts at
	/// baseColor, so an even count like 28 ends on bounceColor.
	/// </summary>
	IEnumerator BounceColor(UIObject obj,int numTimes,Color baseColor, Color bounceColor)
	{
		while(numTimes > 0)
		{
			numTimes--;

			if(obj.color == baseColor)obj.color = bounceColor;
			else obj.color = baseColor;

			yield return new WaitForSeconds(0.03f);
		}
	}
}
