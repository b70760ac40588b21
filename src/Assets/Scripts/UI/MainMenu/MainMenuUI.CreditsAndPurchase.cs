/*
 * Animates the main menu into and out of its credits and purchase screens by tweening buttons and
 * boxes on and off screen. Each Enter method sets the menu and first player's state, sends the
 * main buttons off screen and slides its own panel in. Each Exit method first sets MENU_STATE_DEAD
 * and PLAYER_STATE_IGNORE, then slides the panel out and calls StartDropinAnimation when the tween
 * completes. In these coordinates y falls toward the bottom of the screen, so y equal to an
 * element's height is above the top edge and -Screen.height is the bottom edge.
 */
using UnityEngine;

public partial class MainMenuUI : MonoBehaviour, OuyaSDK.IGetProductsListener, OuyaSDK.IPurchaseListener, OuyaSDK.IGetReceiptsListener
{
    #region State Switching

    void EnterCredits()
    {
        playerState[0] = PLAYER_STATE_CREDITS;
        menuState = STATE_CREDITS;
        // Only player 0's input is blocked here; ExitCredits clears this flag again.
        playerIgnoreInput[0] = true;

        howToPlayButton.positionTo(0.45f, new Vector3(0.0f, howToPlayButton.height), Easing.Quartic.easeIn, 0.30f);
        overscanButton.positionTo(0.45f, new Vector3(overscanButton.position.x, overscanButton.height), Easing.Quartic.easeIn, 0.30f);
        creditsButton.positionTo(0.45f, new Vector3(creditsButton.position.x, creditsButton.height), Easing.Quartic.easeIn, 0.30f);
        purchaseButton.positionTo(0.45f, new Vector3(0.0f, -Screen.height), Easing.Quartic.easeIn, 0.30f);

        // The player-count buttons alternate between leaving to the left and to the right.
        onePlayersButton.positionTo(0.45f, new Vector3(-onePlayersButton.width * 2.0f, -Screen.height * 0.65f, 1.0f), Easing.Quartic.easeIn, 0.30f);
        twoPlayersButton.positionTo(0.45f, new Vector3(Screen.width + twoPlayersButton.width, -Screen.height * 0.5f, 1.0f), Easing.Quartic.easeIn, 0.30f);
        threePlayersButton.positionTo(0.45f, new Vector3(-threePlayersButton.width * 2.0f, -Screen.height * 0.35f, 1.0f), Easing.Quartic.easeIn, 0.30f);
        fourPlayersButton.positionTo(0.45f, new Vector3(Screen.width + fourPlayersButton.width, -Screen.height * 0.2f, 1.0f), Easing.Quartic.easeIn, 0.30f);

        // A negative fraction from the top puts the box just above the screen, so it drops in
        // rather than appearing in place.
        creditsPageBox.positionFromTop(-creditsPageBox.height / Screen.height);
        // Centres the box vertically: with Screen.height 720 and a box height of 400, y is -360 +
        // 200 = -160, so the box spans 160 to 560 pixels from the top.
        creditsPageBox.positionTo(0.65f, new Vector3(creditsPageBox.position.x, -Screen.height * 0.5f + creditsPageBox.height * 0.5f), Easing.Quartic.easeOut, 0.30f);
    }

    void ExitCredits()
    {
        menuState = MENU_STATE_DEAD;
        playerState[0] = PLAYER_STATE_IGNORE;
        // Input is re-enabled at once, while the credits box is still sliding down.
        playerIgnoreInput[0] = false;

        creditsPageBox.positionTo(0.5f, new Vector3(creditsPageBox.localPosition.x, -Screen.height),
            Easing.Exponential.easeIn, 0.25f
        ).onComplete = ()=>
        {
            StartDropinAnimation();
        };
    }

    void EnterPurchaseMenu()
    {
        playerState[0] = PLAYER_STATE_PURCHASE;
        menuState = STATE_PURCHASE;

        howToPlayButton.positionTo(0.45f, new Vector3(0.0f, howToPlayButton.height), Easing.Quartic.easeIn, 0.30f);
        overscanButton.positionTo(0.45f, new Vector3(overscanButton.position.x, overscanButton.height), Easing.Quartic.easeIn, 0.30f);
        creditsButton.positionTo(0.45f, new Vector3(creditsButton.position.x, creditsButton.height), Easing.Quartic.easeIn, 0.30f);
        purchaseButton.positionTo(0.45f, new Vector3(0.0f, -Screen.height), Easing.Quartic.easeIn, 0.30f).onComplete = ()=>
        {
            // The cursor moves to the first purchase option only after the purchase button's tween
            // finishes.
            CursorPosition(0, purchase2Button, false, false);
        };

        onePlayersButton.positionTo(0.45f, new Vector3(-onePlayersButton.width * 2.0f, -Screen.height * 0.65f, 1.0f), Easing.Quartic.easeIn, 0.30f);
        twoPlayersButton.positionTo(0.45f, new Vector3(Screen.width + twoPlayersButton.width, -Screen.height * 0.5f, 1.0f), Easing.Quartic.easeIn, 0.30f);
        threePlayersButton.positionTo(0.45f, new Vector3(-threePlayersButton.width * 2.0f, -Screen.height * 0.35f, 1.0f), Easing.Quartic.easeIn, 0.30f);
        fourPlayersButton.positionTo(0.45f, new Vector3(Screen.width + fourPlayersButton.width, -Screen.height * 0.2f, 1.0f), Easing.Quartic.easeIn, 0.30f);

        // The options start one and a half widths off the left edge, in rows at 20, 35, 50 and 65
        // percent of the screen height.
        purchase2Button.position = new Vector3(-purchase2Button.width * 1.5f, -Screen.height * 0.2f);
        purchase5Button.position = new Vector3(-purchase5Button.width * 1.5f, -Screen.height * 0.35f);
        purchase10Button.position = new Vector3(-purchase10Button.width * 1.5f, -Screen.height * 0.5f);
        purchase20Button.position = new Vector3(-purchase20Button.width * 1.5f, -Screen.height * 0.65f);

        purchaseDescriptionBox.position = new Vector3(Screen.width + purchaseDescriptionBox.width * 0.5f, -Screen.height * 0.5f + purchaseDescriptionBox.height * 0.5f);

        // Starting at -Screen.height puts the box's top edge on the bottom of the screen, so it is
        // hidden.
        purchaseStillConnectingBox.position = new Vector3(Screen.width - purchaseStillConnectingBox.width, -Screen.height);

        // The y read here is the row assigned above, so these tweens must stay after those
        // assignments.
        purchase2Button.positionTo(0.50f, new Vector3(Screen.width * 0.2f, purchase2Button.position.y), Easing.Quintic.easeOut, 0.5f);
        purchase5Button.positionTo(0.50f, new Vector3(Screen.width * 0.2f, purchase5Button.position.y), Easing.Quintic.easeOut, 0.5f);
        purchase10Button.positionTo(0.50f, new Vector3(Screen.width * 0.2f, purchase10Button.position.y), Easing.Quintic.easeOut, 0.5f);
        purchase20Button.positionTo(0.50f, new Vector3(Screen.width * 0.2f, purchase20Button.position.y), Easing.Quintic.easeOut, 0.5f);

        // Aligns the box's right edge with 80 percent of the width: with Screen.width 1280 and a
        // box width of 400, x is 1024 - 400 = 624.
        purchaseDescriptionBox.positionTo(0.50f, new Vector3(Screen.width * 0.8f - purchaseDescriptionBox.width, purchaseDescriptionBox.position.y), Easing.Quintic.easeOut, 0.6f);

        // Raising the box by its own height leaves it fully visible in the bottom-right corner.
        purchaseStillConnectingBox.positionTo(0.75f, new Vector3(purchaseStillConnectingBox.position.x, -Screen.height + purchaseStillConnectingBox.height), Easing.Quintic.easeOut, 1.0f);
    }

    void ExitPurchaseMenu()
    {
        menuState = MENU_STATE_DEAD;
        playerState[0] = PLAYER_STATE_IGNORE;

        purchase2Button.positionTo(0.35f, new Vector3(-purchase2Button.width * 1.5f, purchase2Button.position.y), Easing.Quintic.easeIn, 0.2f);
        purchase5Button.positionTo(0.35f, new Vector3(-purchase5Button.width * 1.5f, purchase5Button.position.y), Easing.Quintic.easeIn, 0.2f);
        purchase10Button.positionTo(0.35f, new Vector3(-purchase10Button.width * 1.5f, purchase10Button.position.y), Easing.Quintic.easeIn, 0.2f);
        // The drop-in animation is chained to the 20 option's tween alone.
        purchase20Button.positionTo(0.35f, new Vector3(-purchase20Button.width * 1.5f, purchase20Button.position.y), Easing.Quintic.easeIn, 0.2f).onComplete = ()=>
        {
            StartDropinAnimation();
        };

        purchaseDescriptionBox.positionTo(0.35f, new Vector3(Screen.width + purchaseDescriptionBox.width * 0.5f, purchaseDescriptionBox.position.y), Easing.Quintic.easeIn, 0.35f);

        // The box sinks back to the bottom edge, where it started.
        purchaseStillConnectingBox.positionTo(0.5f, new Vector3(purchaseStillConnectingBox.position.x, -Screen.height), Easing.Quintic.easeOut, 0.5f);
    }

    #endregion
}
