/*
 * Records the chosen mode from the clicked object's name, shows the matching marker, and toggles
 * the mode panel's tween.
 */
using UnityEngine;

public class GameMode : MonoBehaviour {
    public UISprite[] modeOption;
    public TweenPosition modeTP;

    void SelectGameMode(GameObject obj) {
        if (obj.name == "Normal") {
            modeOption[0].enabled = true;
            modeOption[1].enabled = false;
            UIManager.gameModeVal = 1;
        }else if (obj.name == "Survive") {
            modeOption[0].enabled = false;
            modeOption[1].enabled = true;
            UIManager.gameModeVal = 2;
        }
        // Any other name still toggles the tween but leaves the mode unchanged.
        modeTP.Toggle();
        modeTP.enabled = true;
    }
}
