/*
 * When a controller is connected, the UI hover moves to buttons[i] and the static can_press_ok
 * flag is set to false. This class never sets it back to true.
 */
using UnityEngine;

public class GamepadButtonsMenu : MonoBehaviour {

    public GameObject[] buttons;

    public static bool can_press_ok = true;

    public void SetActiveBtn(int i)
    {
        if (MainMenu.controller_connected)
        {
            can_press_ok = false;
            UICamera.hoveredObject = buttons[i];
        }
    }
}
