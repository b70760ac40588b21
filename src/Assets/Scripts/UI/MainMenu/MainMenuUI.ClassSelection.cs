/*
 * Drives the per-player class-selection panel of the split-screen main menu, moving its widgets
 * between two layouts with tweens. SelectClass puts a player into class-choice state: it parks the
 * cursor on the current class icon, lays the ten icons out in a 5×2 grid and arranges the stat and
 * ability boxes around them. ClassPicked reads which icon the cursor is on and stores that class.
 * It then sends the other icons away, moves the chosen icon to a corner, slides the three buttons
 * in and stacks the stat boxes in a column. Even screens use the left side and odd screens mirror
 * onto the right. More than two players selects a compact layout with single instead of double
 * spacing. The playerState, playerClass, playerIgnoreInput, cursor and currentCursorTarget arrays
 * are shared with the rest of the class and indexed by controller.
 */
using Easing;
using UnityEngine;

public partial class MainMenuUI : MonoBehaviour, OuyaSDK.IGetProductsListener,
    OuyaSDK.IPurchaseListener, OuyaSDK.IGetReceiptsListener {
  private void SelectClass(int controller) {
    playerState[controller] = PLAYER_STATE_CHOOSE_CLASS;
    int screen = playerScreen[controller];
    // Finds the icon for the stored class and moves the cursor there; if playerClass is outside
    // 0–9, the cursor is left where it was.
    for (int i = 0; i < 10; i++ ) {
      if (i == playerClass[controller]) {
        CursorScale(cursor[controller], Screen.width * 0.025f);
        CursorPosition(controller, classIconBackground[screen, i], true);
      }
    }
    // The layout origin is 2.5% in from the panel's left and 20% down; content sits at negative y
    // below the top.
    float x = parentWidth * 0.025f;
    float y = -parentHeight * 0.2f;

    if (screen % 2 == 0) {
      // In the compact layout the ability boxes stand to the right of the five-icon row. Otherwise
      // they share a row below the stat boxes.
      if (numPlayers > 2) {
        classDefensiveAbilityBox[screen].positionTo(1, new Vector3(
          x + classIconBackground[screen, 0].width * 5,
          y),
          Quartic.easeOut, 0.25f, true);
        classOffensiveAbilityBox[screen].positionTo(1, new Vector3(
          x + classIconBackground[screen, 0].width * 5,
          y - classDefensiveAbilityBox[screen].height),
          Quartic.easeOut, 0.25f, true);
      } else {
        classDefensiveAbilityBox[screen].positionTo(1, new Vector3(
          x,
          y - 2f * classIconBackground[screen, 0].width * 2
            - classDamageBox[screen].height * 3),
          Quartic.easeOut, 0.25f, true);
        classOffensiveAbilityBox[screen].positionTo(1, new Vector3(
          x + classDefensiveAbilityBox[screen].width,
          y - 2f * classIconBackground[screen, 0].width * 2
            - classDamageBox[screen].height * 3),
          Quartic.easeOut, 0.25f, true);
      }
      // The buttons are parked at y = their own height, above the panel top, for screens 0 and 1,
      // and at -parentHeight for the other screens.
      classButton[screen].positionTo(1, new Vector3(
        parentWidth * 0.05f,
        screen < 2 ? classButton[screen].height : -parentHeight),
        Quartic.easeOut, 0f, true);
      controlsButton[screen].positionTo(1, new Vector3(
        parentWidth * 0.05f,
        screen < 2 ? controlsButton[screen].height : -parentHeight),
        Quartic.easeOut, 0f, true);
      readyButton[screen].positionTo(1, new Vector3(
        parentWidth * 0.05f,
        screen < 2 ? readyButton[screen].height : -parentHeight),
        Quartic.easeOut, 0f, true);
      for (int i = 0; i < 10; i++) {
        if (i != playerClass[controller]) {
          // Icons other than the chosen one restart just off the left edge so they fly in. The
          // chosen icon tweens from wherever ClassPicked left it.
          classIconBackground[screen, i].positionFromTopLeft(0.2f,
            -(classIconBackground[screen, i].width / parentWidth));
        }
        // Icon i goes to column i % 5 and row i / 5, and spacing doubles with two or fewer
        // players. For example, with i = 7 and two players it lands at x + 2·w·2 and y − 1·h·2,
        // with timing 0.25 + 0.2 = 0.45, so each column starts 0.1 later.
        classIconBackground[screen, i].positionTo(1, new Vector3(
          x + i % 5 * classIconBackground[screen, i].width * (numPlayers > 2 ? 1 : 2),
          y - i / 5 * classIconBackground[screen, i].height
            * (numPlayers > 2 ? 1 : 2)),
          Quartic.easeOut, 0.25f + (i % 5) * 0.1f, true);
      }
    } else {
      if (numPlayers > 2) {
        // For mirrored compact screens x moves to 47.5% of the width; the ability boxes are
        // right-aligned to it, and the grid and stat boxes below also use this x.
        x = parentWidth * 0.475f;
        classDefensiveAbilityBox[screen].positionTo(1, new Vector3(
          x - classDefensiveAbilityBox[screen].width,
          y),
          Quartic.easeOut, 0.25f, true);
        classOffensiveAbilityBox[screen].positionTo(1, new Vector3(
          x - classOffensiveAbilityBox[screen].width,
          y - classDefensiveAbilityBox[screen].height),
          Quartic.easeOut, 0.25f, true);
      } else {
        classDefensiveAbilityBox[screen].positionTo(1, new Vector3(
          x,
          y - 2f * classIconBackground[screen, 0].width * 2
            - classDamageBox[screen].height * 3),
          Quartic.easeOut, 0.25f, true);
        classOffensiveAbilityBox[screen].positionTo(1, new Vector3(
          x + classDefensiveAbilityBox[screen].width,
          y - 2f * classIconBackground[screen, 0].width * 2
            - classDamageBox[screen].height * 3),
          Quartic.easeOut, 0.25f, true);
      }
      classButton[screen].positionTo(1, new Vector3(
        parentWidth * 0.95f - classButton[screen].width,
        screen < 2 ? classButton[screen].height : -parentHeight),
        Quartic.easeOut, 0f, true);
      controlsButton[screen].positionTo(1, new Vector3(
        parentWidth * 0.95f - controlsButton[screen].width,
        screen < 2 ? controlsButton[screen].height : -parentHeight),
        Quartic.easeOut, 0f, true);
      readyButton[screen].positionTo(1, new Vector3(
        parentWidth * 0.95f - readyButton[screen].width,
        screen < 2 ? readyButton[screen].height : -parentHeight),
        Quartic.easeOut, 0f, true);
      for (int i = 0; i < 10; i++) {
        if (i != playerClass[controller]) {
          classIconBackground[screen, i].positionFromTopRight(0.2f,
            -(classIconBackground[screen, i].width / parentWidth));
        }
        classIconBackground[screen, i].positionTo(1, new Vector3(
          x + i % 5 * classIconBackground[screen, i].width * (numPlayers > 2 ? 1 : 2),
          y - i / 5 * classIconBackground[screen, i].height
            * (numPlayers > 2 ? 1 : 2)),
          Quartic.easeOut, 0.25f + (i % 5) * 0.1f, true);
      }
    }

    // The stat boxes start two icon widths below the origin, doubled without the compact layout to
    // clear the larger grid. They sit two per row, and the health box is offset by half its width.
    if (numPlayers > 2) {
      classDamageBox[screen].positionTo(1, new Vector3(
        x,
        y - 2f * classIconBackground[screen, 0].width),
        Quartic.easeOut, 0.25f, true);
      classThrowSpeedBox[screen].positionTo(1, new Vector3(
        x + classDamageBox[screen].width,
        y - 2f * classIconBackground[screen, 0].width),
        Quartic.easeOut, 0.25f, true);
      classSprintBox[screen].positionTo(1, new Vector3(
        x,
        y - 2f * classIconBackground[screen, 0].width
          - classDamageBox[screen].height * 1),
        Quartic.easeOut, 0.25f, true);
      classMoveSpeedBox[screen].positionTo(1, new Vector3(
        x + classSprintBox[screen].width,
        y - 2f * classIconBackground[screen, 0].width
          - classDamageBox[screen].height * 1),
        Quartic.easeOut, 0.25f, true);
      classHealthBox[screen].positionTo(1, new Vector3(
        x + classHealthBox[screen].width * 0.5f,
        y - 2f * classIconBackground[screen, 0].width
          - classDamageBox[screen].height * 2),
        Quartic.easeOut, 0.25f, true);
    } else {
      classDamageBox[screen].positionTo(1, new Vector3(
        x,
        y - 2f * classIconBackground[screen, 0].width * 2),
        Quartic.easeOut, 0.25f, true);
      classThrowSpeedBox[screen].positionTo(1, new Vector3(
        x + classDamageBox[screen].width,
        y - 2f * classIconBackground[screen, 0].width * 2),
        Quartic.easeOut, 0.25f, true);
      classSprintBox[screen].positionTo(1, new Vector3(
        x,
        y - 2f * classIconBackground[screen, 0].width * 2
          - classDamageBox[screen].height * 1),
        Quartic.easeOut, 0.25f, true);
      classMoveSpeedBox[screen].positionTo(1, new Vector3(
        x + classSprintBox[screen].width,
        y - 2f * classIconBackground[screen, 0].width * 2
          - classDamageBox[screen].height * 1),
        Quartic.easeOut, 0.25f, true);
      classHealthBox[screen].positionTo(1, new Vector3(
        x + classHealthBox[screen].width * 0.5f,
        y - 2f * classIconBackground[screen, 0].width * 2
          - classDamageBox[screen].height * 2),
        Quartic.easeOut, 0.25f, true);
    }
  }

  /// <summary>
  /// Returns false and keeps the player choosing when a locked class is picked; otherwise switches
  /// to the main screen and returns true.
  /// </summary>
  private bool ClassPicked(int controller) {
    int screen = playerScreen[controller];
    for (int i = 0; i < 10; i++) {
      // This is a reference comparison against the cursor's target. If no icon matches,
      // playerClass keeps its old value and the switch still happens.
      if ((object)classIconBackground[screen, i] == (object)currentCursorTarget[controller]) {
        // Classes 5–9, the second grid row, need the game to be unlocked.
        if (!OuyaSDK.IsGameUnlocked() && i > 4) {
          SetToast(TOAST_WRONG_CLASS);
          soundSourcer.PlayBlocked();
          return false;
        }
        playerClass[controller] = i;
        break;
      }
    }
    playerState[controller] = PLAYER_STATE_MAIN_SCREEN;
    // Input stays blocked until the chosen icon's tween completes, where it is re-enabled.
    playerIgnoreInput[controller] = true;
    float x = classDamageBox[screen].width / parentWidth;
    // This is a fraction of panel height; it is turned into a downward offset further down.
    float y = numPlayers > 2 ? 0.3f : 0.1f;
    float z = classDamageBox[screen].height / parentHeight;
    if (screen % 2 == 0) {
      // The buttons start 1.5 widths beyond the left edge at 20%, 40% and 60% height.
      classButton[screen].positionFromTopLeft(0.2f,
        -classButton[screen].width / parentWidth * 1.5f);
      controlsButton[screen].positionFromTopLeft(0.4f,
        -controlsButton[screen].width / parentWidth * 1.5f);
      readyButton[screen].positionFromTopLeft(0.6f,
        -readyButton[screen].width / parentWidth * 1.5f);
      // Each button overshoots to 10% (20% with two players) and then eases back to 5% (10%) in
      // its onComplete. The 0.8, 0.9 and 1 values stagger the three buttons.
      classButton[screen]
        .positionTo(0.4f, new Vector3(
      parentWidth * (numPlayers > 2 ? 0.1f : 0.2f),
        classButton[screen].localPosition.y),
        Sinusoidal.easeOut, 0.8f, true)
        .onComplete = () => {
          classButton[screen].positionTo(0.2f, new Vector3(
            parentWidth * (numPlayers > 2 ? 0.05f : 0.1f),
            classButton[screen].localPosition.y),
            Sinusoidal.easeIn, 0f, true);
      };
      controlsButton[screen]
        .positionTo(0.4f, new Vector3(
      parentWidth * (numPlayers > 2 ? 0.1f : 0.2f),
        controlsButton[screen].localPosition.y),
        Sinusoidal.easeOut, 0.9f, true)
        .onComplete = () => {
          controlsButton[screen].positionTo(0.2f, new Vector3(
            parentWidth * (numPlayers > 2 ? 0.05f : 0.1f),
            controlsButton[screen].localPosition.y),
            Sinusoidal.easeIn, 0f, true);
      };
      readyButton[screen]
          .positionTo(0.4f, new Vector3(
      parentWidth * (numPlayers > 2 ? 0.1f : 0.2f),
          readyButton[screen].localPosition.y),
          Sinusoidal.easeOut, 1, true)
          .onComplete = () => {
            readyButton[screen].positionTo(0.2f, new Vector3(
              parentWidth * (numPlayers > 2 ? 0.05f : 0.1f),
              readyButton[screen].localPosition.y),
              Sinusoidal.easeIn, 0f, true);
      };
      // On even screens the chosen icon goes to the right side, ending at 82.5% of the width.
      classIconBackground[screen, playerClass[controller]].positionTo(0.8f, new Vector3(
        0.825f * parentWidth
          - classIconBackground[screen, playerClass[controller]].width,
        -parentHeight * (numPlayers > 2 ? 0.125f : 0.0125f)),
        Quartic.easeOut, 0, true)
        .onComplete = () => {
          if (numPlayers > 2) {
            CursorScale(cursor[controller], Screen.width * 0.015f);
          }
          // The cursor moves onto the class button once the chosen icon has arrived.
          CursorPosition(controller, classButton[screen], false);
          playerIgnoreInput[controller] = false;
      };
      for (int i = 0; i < 10; i++) {
        if (i != playerClass[controller]) {
          // The unchosen icons leave past the left edge, one full width beyond x = 0.
          classIconBackground[screen, i].positionTo(1, new Vector3(
            -classIconBackground[screen, i].width,
            classIconBackground[screen, i].localPosition.y),
            Quintic.easeOut, 0.2f, true);
        }
      }
    } else {
      // This mirrors the even branch: the buttons enter from the right and settle at 95% (90%) of
      // the width minus their width.
      classButton[screen].positionFromTopRight(0.2f,
        -classButton[screen].width / parentWidth * 1.5f);
      controlsButton[screen].positionFromTopRight(0.4f,
        -controlsButton[screen].width / parentWidth * 1.5f);
      readyButton[screen].positionFromTopRight(0.6f,
        -readyButton[screen].width / parentWidth * 1.5f);
      classButton[screen]
        .positionTo(0.4f, new Vector3(
      parentWidth * (numPlayers > 2 ? 0.9f : 0.8f) - classButton[screen].width,
        classButton[screen].localPosition.y),
        Sinusoidal.easeOut, 0.8f, true)
        .onComplete = () => {
          classButton[screen].positionTo(0.2f, new Vector3(
            parentWidth * (numPlayers > 2 ? 0.95f : 0.9f)
              - classButton[screen].width,
            classButton[screen].localPosition.y),
            Sinusoidal.easeIn, 0f, true);
      };
      controlsButton[screen]
        .positionTo(0.4f, new Vector3(
      parentWidth * (numPlayers > 2 ? 0.9f : 0.8f) - classButton[screen].width,
        controlsButton[screen].localPosition.y),
        Sinusoidal.easeOut, 0.9f, true)
        .onComplete = () => {
          controlsButton[screen].positionTo(0.2f, new Vector3(
            parentWidth * (numPlayers > 2 ? 0.95f : 0.9f)
              - classButton[screen].width,
            controlsButton[screen].localPosition.y),
            Sinusoidal.easeIn, 0f, true);
      };
      readyButton[screen]
        .positionTo(0.4f, new Vector3(
      parentWidth * (numPlayers > 2 ? 0.9f : 0.8f) - classButton[screen].width,
        readyButton[screen].localPosition.y),
        Sinusoidal.easeOut, 1, true)
        .onComplete = () => {
          readyButton[screen].positionTo(0.2f, new Vector3(
            parentWidth * (numPlayers > 2 ? 0.95f : 0.9f)
              - classButton[screen].width,
            readyButton[screen].localPosition.y),
            Sinusoidal.easeIn, 0f, true);
      };
      // On odd screens the chosen icon goes to the left side, at 17.5% of the width.
      classIconBackground[screen, playerClass[controller]].positionTo(0.8f, new Vector3(
        0.175f * parentWidth,
        -parentHeight * (numPlayers > 2 ? 0.125f : 0.0125f)),
        Quartic.easeOut, 0, true)
        .onComplete = () => {
          if (numPlayers > 2) {
            CursorScale(cursor[controller], Screen.width * 0.015f);
          }
          CursorPosition(controller, classButton[screen], false);
          playerIgnoreInput[controller] = false;
      };
      for (int i = 0; i < 10; i++) {
        if (i != playerClass[controller]) {
          // The unchosen icons leave past the right edge at x = parentWidth.
          classIconBackground[screen, i].positionTo(1, new Vector3(
            parentWidth,
            classIconBackground[screen, i].localPosition.y),
            Quintic.easeOut, 0.2f, true);
        }
      }
    }
    // The stat column goes on the side opposite the chosen icon: right for even screens and left
    // for odd ones.
    x = playerScreen[controller] % 2 == 0 ?
      parentWidth * 0.95f - classDamageBox[screen].width : parentWidth * 0.05f;
    // This gives, for example, −0.3 × 1000 = −300 with four players and a panel height of 1000.
    // The boxes then step down by one damage-box height each, so health sits at −300 − 4h.
    y *= -parentHeight;
    classDamageBox[screen].positionTo(1, new Vector3(
      x,
      y, 0f),
      Quartic.easeOut, 0.4f, true);
    classThrowSpeedBox[screen].positionTo(1, new Vector3(
      x,
      y - classDamageBox[screen].height, 0f),
      Quartic.easeOut, 0.5f, true);
    classSprintBox[screen].positionTo(1, new Vector3(
      x,
      y - classDamageBox[screen].height * 2, 0f),
      Quartic.easeOut, 0.4f, true);
    classMoveSpeedBox[screen].positionTo(1, new Vector3(
      x,
      y - classDamageBox[screen].height * 3, 0f),
      Quartic.easeOut, 0.5f, true);
    classHealthBox[screen].positionTo(1, new Vector3(
      x,
      y - classDamageBox[screen].height * 4, 0f),
      Quartic.easeOut, 0.6f, true);
    // In the compact layout both ability boxes sit beside the column, with defensive at y + 2h and
    // offensive at y − 2h. Otherwise they stay in the column at rows 5 and 7, below health at row
    // 4.
    classDefensiveAbilityBox[screen].positionTo(1, new Vector3(
      x + (numPlayers > 2 ? screen % 2 == 1 ?
          classDamageBox[screen].width : -classDefensiveAbilityBox[screen].width :
          0),
      y - classDamageBox[screen].height * (numPlayers > 2 ? -2 : 5), 0f),
      Quartic.easeOut, 0.4f, true);
    classOffensiveAbilityBox[screen].positionTo(1, new Vector3(
      x + (numPlayers > 2 ? screen % 2 == 1 ?
          classDamageBox[screen].width : -classOffensiveAbilityBox[screen].width :
          0),
      y - classDamageBox[screen].height * (numPlayers > 2 ? 2 : 7), 0f),
      Quartic.easeOut, 0.5f, true);
    return true;
  }
}
