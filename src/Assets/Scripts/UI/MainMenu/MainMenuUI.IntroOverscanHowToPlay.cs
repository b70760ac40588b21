/*
 * Runs the main menu's animated screens. A drop-in sequence brings the player-count buttons on
 * screen and switches the menu to the home state. Three coroutines then chain into one another in
 * an endless center, exit and enter loop. Each coroutine starts the next one only while menuState
 * is still MENU_STATE_HOME. The overscan and how-to-play screens slide these buttons away, set
 * menuState and playerState[0] to their own values, and later call StartDropinAnimation again to
 * rebuild the home screen.
 */
using System.Collections;
using UnityEngine;


public partial class MainMenuUI : MonoBehaviour, OuyaSDK.IGetProductsListener, OuyaSDK.IPurchaseListener, OuyaSDK.IGetReceiptsListener
{
	/// <summary>
	/// Removes this component from the three OuyaSDK listener lists it implements, so that no
	/// product, purchase or receipt callbacks reach it after it is destroyed.
	/// </summary>
	void OnDestroy()
	{
		OuyaSDK.unregisterGetProductsListener(this);
		OuyaSDK.unregisterPurchaseListener(this);
		OuyaSDK.unregisterGetReceiptsListener(this);
	}

	void NameplateColorChange()
	{
		// Each one-second tween to a fresh random RGB color starts the next tween when it
		// finishes. The logo's color therefore keeps cycling with no stop condition in this
		// method.
		bririlixLogo.colorTo(1, new Color(Random.value, Random.value, Random.value), Easing.Linear.easeInOut).onComplete = delegate () { NameplateColorChange(); };
	}

	void StartDropinAnimation()
	{
		// Each label is blue and each shadow is red at 15% alpha, so the shadow reads as a faint
		// offset copy once the loop pulls the two apart.
		onePlayersText.color = Color.blue;
		onePlayersShadowText.color = new Color(1, 0, 0, 0.15f);
		twoPlayersText.color = Color.blue;
		twoPlayersShadowText.color = new Color(1, 0, 0, 0.15f);
		threePlayersText.color = Color.blue;
		threePlayersShadowText.color = new Color(1, 0, 0, 0.15f);
		fourPlayersText.color = Color.blue;
		fourPlayersShadowText.color = new Color(1, 0, 0, 0.15f);

		// Parenting the labels to their buttons makes later label positions relative to the
		// button. The center loop depends on this when it moves each label to its parent's
		// bottom-right corner.
		onePlayersText.parentUIObject = onePlayersButton;
		twoPlayersText.parentUIObject = twoPlayersButton;
		threePlayersText.parentUIObject = threePlayersButton;
		fourPlayersText.parentUIObject = fourPlayersButton;

		onePlayersText.pixelsFromCenter(0, 0);
		twoPlayersText.pixelsFromCenter(0, 0);
		threePlayersText.pixelsFromCenter(0, 0);
		fourPlayersText.pixelsFromCenter(0, 0);
		// Labels get depth -1 and shadows depth 0. The exit and enter coroutines reassert this
		// same pairing after moving them.
		onePlayersText.depth = -1;
		twoPlayersText.depth = -1;
		threePlayersText.depth = -1;
		fourPlayersText.depth = -1;

		onePlayersShadowText.pixelsFromCenter(0, 0);
		twoPlayersShadowText.pixelsFromCenter(0, 0);
		threePlayersShadowText.pixelsFromCenter(0, 0);
		fourPlayersShadowText.pixelsFromCenter(0, 0);
		onePlayersShadowText.depth = 0;
		twoPlayersShadowText.depth = 0;
		threePlayersShadowText.depth = 0;
		fourPlayersShadowText.depth = 0;

		// The cursor is scaled to 7.5% of screen height and placed on the two-player button.
		CursorScale(cursor[0], Screen.height * 0.075f);
		CursorPosition(0, twoPlayersButton);

		// Each button starts one button-height above the top edge and drops after a staggered
		// delay of 1, 1.25, 1.5 or 1.75 s. The side-shift delays of 0.75, 0.5, 0.25 and 0 make all
		// four buttons start centering at 2.75 s. For example, the one-player button lands at
		// 1+1=2 s and then waits 0.75 s. On a 1920x1080 screen it first drops to x=1824-486=1338,
		// y=-702.
		onePlayersButton.position = new Vector3((int)(Screen.width*0.95f - Screen.height*0.45f), threePlayersButton.height, 1);
		onePlayersButton.positionTo(1, new Vector3(Screen.width*0.95f - Screen.height*0.45f, -Screen.height*0.65f, 1), Easing.Quartic.easeOut, 1).onComplete = delegate () { onePlayersButton.positionTo(0.5f, new Vector3(Screen.width * 0.5f - onePlayersButton.width * 0.5f, -Screen.height * 0.65f, 1), Easing.Quartic.easeOut, 0.75f);  };

		twoPlayersButton.position = new Vector3(Screen.width * 0.05f, twoPlayersButton.height, 1);
		// The two-player landing is what returns the menu to the home state and brings in the top
		// buttons. Until then, menuState keeps whatever value the caller set.
		twoPlayersButton.positionTo(1, new Vector3(Screen.width*0.05f, -Screen.height*0.5f, 1), Easing.Quartic.easeOut, 1.25f).onComplete = delegate () {

			howToPlayButtonText.text = "How To Play";
			// The loop coroutines check for this state before chaining, so the loop can only keep
			// running after this point.
			menuState = MENU_STATE_HOME;

			// The top buttons are placed one height above the screen and ease down to y=0. The
			// purchase button starts a full screen below and rises until its top edge sits one
			// button-height above the bottom.
			howToPlayButton.position = new Vector3(0, howToPlayButton.height);
			overscanButton.position = new Vector3(Screen.width * 0.5f - overscanButton.width * 0.5f, overscanButton.height);
			creditsButton.position = new Vector3(Screen.width - creditsButton.width, creditsButton.height);
			purchaseButton.position = new Vector3(0, -Screen.height);

			creditsButton.positionTo(1, new Vector3(creditsButton.position.x, 0), Easing.Exponential.easeOut, 1);
			howToPlayButton.positionTo(1, Vector3.zero, Easing.Exponential.easeOut, 1);
			overscanButton.positionTo(1, new Vector3(overscanButton.position.x, 0), Easing.Exponential.easeOut, 1);
			purchaseButton.positionTo(1, new Vector3(0, -Screen.height + purchaseButton.height), Easing.Exponential.easeOut, 1);

			twoPlayersButton.positionTo(0.5f, new Vector3(Screen.width * 0.5f - twoPlayersButton.width * 0.5f, -Screen.height * 0.5f, 1), Easing.Quartic.easeOut, 0.5f);		
		};

		threePlayersButton.position = new Vector3((int)(Screen.width*0.95f - Screen.height*0.45f), threePlayersButton.height, 1);
		threePlayersButton.positionTo(1, new Vector3(Screen.width*0.95f - Screen.height*0.45f, -Screen.height*0.35f, 1), Easing.Quartic.easeOut, 1.5f).onComplete = delegate () { threePlayersButton.positionTo(0.5f, new Vector3(Screen.width * 0.5f - threePlayersButton.width * 0.5f, -Screen.height * 0.35f, 1), Easing.Quartic.easeOut, 0.25f); };

		fourPlayersButton.position = new Vector3((int)(Screen.width*0.05f), fourPlayersButton.height, 1);
		// The four-player centering tween is the one that starts the loop. It finishes at the same
		// 3.25 s as the others, and only it carries this callback, so the loop starts once.
		fourPlayersButton.positionTo(1, new Vector3(Screen.width*0.05f, -Screen.height*0.2f, 1), Easing.Quartic.easeOut, 1.75f).onComplete = delegate () { fourPlayersButton.positionTo(0.5f, new Vector3(Screen.width * 0.5f - fourPlayersButton.width*0.5f, -Screen.height * 0.2f, 1), Easing.Quartic.easeOut).onComplete = delegate () { StartCoroutine("IntroAnimationLoopCenter"); }; };
	}

	/// <summary>
	/// The buttons drift slowly and linearly for 20 s: one and three go half a width left of
	/// center, two and four go right. Each label moves to its parent's bottom-right corner, x =
	/// parent width - label width, and its shadow moves to the local origin, so the pair separate
	/// diagonally.
	/// </summary>
	IEnumerator IntroAnimationLoopCenter()
	{
		onePlayersButton.positionTo(20, new Vector3(Screen.width * 0.5f - onePlayersButton.width * 1f, -Screen.height * 0.65f, 1), Easing.Linear.easeOut);

		twoPlayersButton.positionTo(20, new Vector3(Screen.width * 0.5f, -Screen.height * 0.5f, 1), Easing.Linear.easeOut);

		threePlayersButton.positionTo(20, new Vector3(Screen.width * 0.5f - threePlayersButton.width * 1f, -Screen.height * 0.35f, 1), Easing.Linear.easeOut);

		fourPlayersButton.positionTo(20, new Vector3(Screen.width * 0.5f, -Screen.height * 0.2f, 1), Easing.Linear.easeOut);


		onePlayersShadowText.positionTo(20, new Vector3(0, 0, 0), Easing.Linear.easeOut);

		twoPlayersShadowText.positionTo(20, new Vector3(0, 0, 0), Easing.Linear.easeOut);

		threePlayersShadowText.positionTo(20, new Vector3(0, 0, 0), Easing.Linear.easeOut);

		fourPlayersShadowText.positionTo(20, new Vector3(0, 0, 0), Easing.Linear.easeOut);


		onePlayersText.positionTo(20, new Vector3(onePlayersText.parentUIObject.width-onePlayersText.width, -onePlayersText.parentUIObject.height + onePlayersText.height, 0), Easing.Linear.easeOut);

		twoPlayersText.positionTo(20, new Vector3(twoPlayersText.parentUIObject.width-twoPlayersText.width, -twoPlayersText.parentUIObject.height + twoPlayersText.height, 0), Easing.Linear.easeOut);

		threePlayersText.positionTo(20, new Vector3(threePlayersText.parentUIObject.width-threePlayersText.width, -threePlayersText.parentUIObject.height + threePlayersText.height, 0), Easing.Linear.easeOut);

		fourPlayersText.positionTo(20, new Vector3(fourPlayersText.parentUIObject.width-fourPlayersText.width, -fourPlayersText.parentUIObject.height + fourPlayersText.height, 0), Easing.Linear.easeOut);

		// The wait matches the 20 s tween length. If another screen changed menuState meanwhile,
		// the chain ends here and the buttons are left wherever their tweens finish.
		yield return new WaitForSeconds(20);
		if (menuState == MENU_STATE_HOME)
		{
			StartCoroutine("IntroAnimationLoopExit");
		}
	}

	IEnumerator IntroAnimationLoopExit()
	{
		// Labels and shadows are pinned to the same corners the center drift was moving them
		// toward before the buttons fly off.
		onePlayersText.positionFromBottomRight(0, 0);
		twoPlayersText.positionFromBottomRight(0, 0);
		threePlayersText.positionFromBottomRight(0, 0);
		fourPlayersText.positionFromBottomRight(0, 0);

		onePlayersShadowText.positionFromTopLeft(0, 0);
		twoPlayersShadowText.positionFromTopLeft(0, 0);
		threePlayersShadowText.positionFromTopLeft(0, 0);
		fourPlayersShadowText.positionFromTopLeft(0, 0);
		onePlayersText.depth = -1;
		twoPlayersText.depth = -1;
		threePlayersText.depth = -1;
		fourPlayersText.depth = -1;
		onePlayersShadowText.depth = 0;
		twoPlayersShadowText.depth = 0;
		threePlayersShadowText.depth = 0;
		fourPlayersShadowText.depth = 0;


		// The buttons accelerate off alternating sides in 0.75 s. One and three exit left, two and
		// four exit right, and the 1.5 s wait leaves them off screen briefly.
		onePlayersButton.positionTo(0.75f, new Vector3(-onePlayersButton.width*1.5f, -Screen.height * 0.65f, 1), Easing.Quartic.easeIn);

		twoPlayersButton.positionTo(0.75f, new Vector3(Screen.width* 1.5f, -Screen.height * 0.5f, 1), Easing.Quartic.easeIn);

		threePlayersButton.positionTo(0.75f, new Vector3(-threePlayersButton.width*1.5f, -Screen.height * 0.35f, 1), Easing.Quartic.easeIn);

		fourPlayersButton.positionTo(0.75f, new Vector3(Screen.width* 1.5f, -Screen.height * 0.2f, 1), Easing.Quartic.easeIn);

		yield return new WaitForSeconds(1.5f);
		if (menuState == MENU_STATE_HOME)
		{
			StartCoroutine("IntroAnimationLoopEnter");
		}
	}

	IEnumerator IntroAnimationLoopEnter()
	{
		// Buttons that left on the left are placed at x = Screen.width, which is the right edge,
		// and the others at the left edge. Each button therefore keeps moving the same way across
		// the screen when it re-enters.
		onePlayersButton.pixelsFromLeft(Screen.width);
		twoPlayersButton.pixelsFromRight(Screen.width);
		threePlayersButton.pixelsFromLeft(Screen.width);
		fourPlayersButton.pixelsFromRight(Screen.width);

		// Labels and shadows return to their parents' centers, undoing the diagonal split before
		// the next drift.
		onePlayersText.pixelsFromCenter(0, 0);
		twoPlayersText.pixelsFromCenter(0, 0);
		threePlayersText.pixelsFromCenter(0, 0);
		fourPlayersText.pixelsFromCenter(0, 0);
		onePlayersText.depth = -1;
		twoPlayersText.depth = -1;
		threePlayersText.depth = -1;
		fourPlayersText.depth = -1;

		onePlayersShadowText.pixelsFromCenter(0, 0);
		twoPlayersShadowText.pixelsFromCenter(0, 0);
		threePlayersShadowText.pixelsFromCenter(0, 0);
		fourPlayersShadowText.pixelsFromCenter(0, 0);
		onePlayersShadowText.depth = 0;
		twoPlayersShadowText.depth = 0;
		threePlayersShadowText.depth = 0;
		fourPlayersShadowText.depth = 0;

		onePlayersButton.positionTo(0.5f, new Vector3(Screen.width * 0.5f - onePlayersButton.width * 0.5f, -Screen.height * 0.65f, 1), Easing.Quartic.easeOut);
		twoPlayersButton.positionTo(0.5f, new Vector3(Screen.width * 0.5f - twoPlayersButton.width * 0.5f, -Screen.height * 0.5f, 1), Easing.Quartic.easeOut);
		threePlayersButton.positionTo(0.5f, new Vector3(Screen.width * 0.5f - threePlayersButton.width * 0.5f, -Screen.height * 0.35f, 1), Easing.Quartic.easeOut);
		fourPlayersButton.positionTo(0.5f, new Vector3(Screen.width * 0.5f - fourPlayersButton.width * 0.5f, -Screen.height * 0.2f, 1), Easing.Quartic.easeOut);

		// The next center cycle starts 0.1 s before these 0.5 s entry tweens end.
		yield return new WaitForSeconds(0.4f);
		if (menuState == MENU_STATE_HOME)
		{
			StartCoroutine("IntroAnimationLoopCenter");
		}
	}


	/// <summary>
	/// Changing menuState away from home makes any running loop coroutine stop at its next check.
	/// The overscan button is the only top button not sent away, because it stays visible on this
	/// screen.
	/// </summary>
	void EnterOverscan()
	{
		playerState[0] = PLAYER_STATE_OVERSCAN;
		menuState = STATE_OVERSCAN;

		howToPlayButton.positionTo(0.75f, new Vector3(0, howToPlayButton.height), Easing.Quartic.easeIn, 0.5f);
		creditsButton.positionTo(0.75f, new Vector3(creditsButton.position.x, creditsButton.height), Easing.Quartic.easeIn, 0.5f);
		purchaseButton.positionTo(0.75f, new Vector3(0, -Screen.height), Easing.Quartic.easeIn, 0.5f);

		onePlayersButton.positionTo(0.75f, new Vector3(-onePlayersButton.width*2, -Screen.height * 0.65f, 1), Easing.Quartic.easeIn, 0.5f);
		twoPlayersButton.positionTo(0.75f, new Vector3(Screen.width + twoPlayersButton.width, -Screen.height * 0.5f, 1), Easing.Quartic.easeIn, 0.5f);
		threePlayersButton.positionTo(0.75f, new Vector3(-threePlayersButton.width*2, -Screen.height * 0.35f, 1), Easing.Quartic.easeIn, 0.5f);
		// The description text appears only once the last button has left, at 0.5 s delay + 0.75 s
		// = 1.25 s.
		fourPlayersButton.positionTo(0.75f, new Vector3(Screen.width + fourPlayersButton.width, -Screen.height * 0.2f, 1), Easing.Quartic.easeIn, 0.5f).onComplete = delegate () {

			overscanDescriptionText.hidden = false;
		};
	}

	void ExitOverscan()
	{
		// Both states stay neutral until the rebuilt drop-in sets menuState back to home, so input
		// and the loop are held off during the transition.
		menuState = MENU_STATE_DEAD;
		playerState[0] = PLAYER_STATE_IGNORE;

		SaveOverscan(currentOverscan);

		overscanButton.positionTo(0.5f, new Vector3(overscanButton.position.x, overscanButton.height), Easing.Quartic.easeIn, 0.25f);

		StartDropinAnimation();

		overscanDescriptionText.hidden = true;
	}

	/// <summary>
	/// The cursor starts on the first page button. The how-to-play button leaves along with the
	/// others, unlike the overscan screen, which kept its own button.
	/// </summary>
	void EnterHowToPlay()
	{
		playerState[0] = PLAYER_STATE_HOW_TO_PLAY;
		menuState = STATE_HOW_TO_PLAY;
		CursorPosition(0, howToPlayMenuPageButton[0], true);

		howToPlayButton.positionTo(0.75f, new Vector3(0, howToPlayButton.height), Easing.Quartic.easeIn, 0.5f);
		overscanButton.positionTo(0.75f, new Vector3(overscanButton.position.x, overscanButton.height), Easing.Quartic.easeIn, 0.5f);
		creditsButton.positionTo(0.75f, new Vector3(creditsButton.position.x, creditsButton.height), Easing.Quartic.easeIn, 0.5f);
		purchaseButton.positionTo(0.75f, new Vector3(0, -Screen.height), Easing.Quartic.easeIn, 0.5f);

		onePlayersButton.positionTo(0.75f, new Vector3(-onePlayersButton.width*2, -Screen.height * 0.65f, 1), Easing.Quartic.easeIn, 0.5f);
		twoPlayersButton.positionTo(0.75f, new Vector3(Screen.width + twoPlayersButton.width, -Screen.height * 0.5f, 1), Easing.Quartic.easeIn, 0.5f);
		threePlayersButton.positionTo(0.75f, new Vector3(-threePlayersButton.width*2, -Screen.height * 0.35f, 1), Easing.Quartic.easeIn, 0.5f);
		fourPlayersButton.positionTo(0.75f, new Vector3(Screen.width + fourPlayersButton.width, -Screen.height * 0.2f, 1), Easing.Quartic.easeIn, 0.5f);

		for (int a=0; a < howToPlayMenuPageButton.Length; a++)
		{
			// The page buttons form a row centered on the screen: x = W/2 + (a - n/2)*width. With
			// n=4, width 100 and W=1920, index 0 sits at 760 and index 3 at 1060, so the row spans
			// 760..1160 around 960.
			howToPlayMenuPageButton[a].position = new Vector3(Screen.width*0.5f + (a-howToPlayMenuPageButton.Length*0.5f)*howToPlayMenuPageButton[a].width,  howToPlayMenuPageButton[a].height);
			// The tween reads back the x just assigned, so each page button only drops vertically,
			// after a 1.25 s delay.
			howToPlayMenuPageButton[a].positionTo(0.5f, new Vector3(howToPlayMenuPageButton[a].localPosition.x,  0), Easing.Exponential.easeOut, 1.25f);
		}

		// Only the first page box enters. The others keep whatever positions they already have.
		HTPPageBox[0].positionTo(0.75f, new Vector3(Screen.width * 0.5f - HTPPageBox[0].width * 0.5f, -Screen.height * 0.15f), Easing.Quartic.easeOut, 1);
	}

	void ExitHowToPlay()
	{
		menuState = MENU_STATE_DEAD;
		playerState[0] = PLAYER_STATE_IGNORE;

		// The visible page is found by matching the cursor's current target against the page
		// buttons. If the cursor is on none of them, no page box leaves.
		for (int a=0; a < howToPlayMenuPageButton.Length; a++)
		{
			if (currentCursorTarget[0] == howToPlayMenuPageButton[a])
			{
				HTPPageBox[a].positionTo(1, new Vector3(HTPPageBox[a].localPosition.x,  -Screen.height), Easing.Exponential.easeIn, 0.25f);
			}
		}

		for (int a=0; a < howToPlayMenuPageButton.Length; a++)
		{
			// Only index 0 carries the callback, so StartDropinAnimation runs once rather than
			// once per page button.
			if (a == 0)
			{
				howToPlayMenuPageButton[a].positionTo(0.5f, new Vector3(howToPlayMenuPageButton[a].localPosition.x,  howToPlayMenuPageButton[a].height), Easing.Exponential.easeOut, 0.75f).onComplete = delegate () { StartDropinAnimation(); };
			}
			else
			{
				howToPlayMenuPageButton[a].positionTo(0.5f, new Vector3(howToPlayMenuPageButton[a].localPosition.x,  howToPlayMenuPageButton[a].height), Easing.Exponential.easeOut, 0.75f);
			}
		}

		playerIgnoreInput[0] = false;
	}

	void EnterHowToPlayPage(int page, bool fromLeft)
	{
		// curPage is the page being left. Moving from the left means it is the previous index,
		// wrapping to the last page. For example, with 3 pages, page=0 and fromLeft true,
		// curPage=2.
		int curPage = fromLeft ? (page > 0 ? page-1 :  HTPPageBox.Length-1) : (page+1 < HTPPageBox.Length ? page+1 : 0);

		// Neighbouring indices differ by 1, so any other difference means the move wrapped around.
		// This also holds with a single page, where the difference is 0.
		bool wrapsAround = Mathf.Abs(curPage - page) != 1;

		if (wrapsAround)
		{
			for (int a=0; a < HTPPageBox.Length; a++)
			{
				if (a != curPage)
				{
					// When wrapping, every other box is staged off screen on the side the new page
					// enters from. That is the right side (1.5W) when fromLeft, since the old page
					// then leaves to the left.
					HTPPageBox[a].position = new Vector3((fromLeft ? Screen.width*1.5f : -Screen.width*0.5f)-HTPPageBox[a].width*0.5f, HTPPageBox[a].position.y);
				}
			}
		}

		// The old page slides one screen width toward the exit side: centered minus W when
		// fromLeft, plus W otherwise.
		HTPPageBox[curPage].positionTo(0.25f, new Vector3(Screen.width * 0.5f + (fromLeft ? -Screen.width : Screen.width)-HTPPageBox[curPage].width*0.5f, -Screen.height * 0.15f), Easing.Quartic.easeOut).onComplete = delegate ()
			{
				// After a wrap, the old page is moved to the same entry side as the others. This
				// keeps it where the staging would have placed it for the next move.
				if (wrapsAround)
				{
					HTPPageBox[curPage].position = new Vector3((fromLeft ? Screen.width*1.5f : -Screen.width*0.5f)-HTPPageBox[curPage].width*0.5f, HTPPageBox[curPage].position.y);
				}
			};

		// The new page slides to the same centered spot at 15% screen height down where
		// EnterHowToPlay places the first box.
		HTPPageBox[page].positionTo(0.25f, new Vector3(Screen.width * 0.5f - HTPPageBox[page].width * 0.5f, -Screen.height * 0.15f), Easing.Quartic.easeOut);
	}
}
