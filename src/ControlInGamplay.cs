/*
 * Lets the player pick one of four driving modes and keeps one matching glow lit. Start reads the
 * stored mode from Level and lights its glow. The four button handlers pass a mode to choice,
 * which stores it with Level.SetDrivingMode and then relights. Glow slots 0–3 belong to TIT, BUTT,
 * STEER and MANUAL, in that order.
 */
using UnityEngine;

public class ControlInGamplay : MonoBehaviour {
    /// <summary>
    /// Needs four assigned entries, because GlowChoice touches indexes 0 to 3 every time.
    /// </summary>
    public GameObject[] Glow = new GameObject[4];

    // Use this for initialization
    void Start ()
    {
        switch (Level.GetDrivingMode())
        {
            case (int)Level.DrivingMode.TIT:
                GlowChoice(0);
                break;
            case (int)Level.DrivingMode.BUTT:
                GlowChoice(1);
                break;
            case (int)Level.DrivingMode.STEER:
                GlowChoice(2);
                break;
            case (int)Level.DrivingMode.MANUAL:
                GlowChoice(3);
                break;
            // An unknown stored mode leaves every glow as the scene set it.
            default:
                break;
        }


        
    }

    public void tilt()
    {
        choice((int)Level.DrivingMode.TIT);
    }

    public void butt()
    {
        choice((int)Level.DrivingMode.BUTT);
    }

    public void steer()
    {
        choice((int)Level.DrivingMode.STEER);
    }

    public void manual()
    {
        choice((int)Level.DrivingMode.MANUAL);
    }

    /// <summary>
    /// mode is a Level.DrivingMode value, as the buttons pass it. Other values are ignored.
    /// </summary>
    public void choice(int mode)
    {
        switch (mode)
        {
            case (int)Level.DrivingMode.TIT:
                Level.SetDrivingMode((int)Level.DrivingMode.TIT);
                GlowChoice(0);
                break;
            case (int)Level.DrivingMode.BUTT:
                Level.SetDrivingMode((int)Level.DrivingMode.BUTT);
                GlowChoice(1);
                break;
            case (int)Level.DrivingMode.STEER:
                Level.SetDrivingMode((int)Level.DrivingMode.STEER);
                GlowChoice(2);
                break;
            case (int)Level.DrivingMode.MANUAL:
                Level.SetDrivingMode((int)Level.DrivingMode.MANUAL);
                GlowChoice(3);
                break;
        }
    }

    private void GlowChoice(int mode)
    {
        // Turns on the chosen glow first, then switches off the other three, so only that one
        // stays lit.
        Glow[mode].SetActive(true);
        for(int i = 0; i < 4; i ++ )
        {
            if (i != mode)
                Glow[i].SetActive(false);
        }
    }
}
