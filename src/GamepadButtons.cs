/*
 * When MainGameplay reports a controller, the UI hover moves to buttons[i].
 */
using UnityEngine;

public class GamepadButtons : MonoBehaviour {

    public GameObject[] buttons;

    public void SetActiveBtn(int i)
    {
        if (MainGameplay.controller_connected)
        {
            UICamera.hoveredObject = buttons[i];
        }
    }
}
