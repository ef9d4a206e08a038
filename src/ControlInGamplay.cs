using UnityEngine;

/// <summary>
/// Lights the glow of the chosen driving mode and saves new choices through Level.
/// </summary>
public class ControlInGamplay : MonoBehaviour {
    public GameObject[] Glow = new GameObject[4];

    // Use this for initialization
    void Start ()
    {
        // A stored mode that matches no case leaves the glows as the scene set them.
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
            default:
                break;
        }


        
    }

    public void tilt()
    {
        choice(0);
    }

    public void butt()
    {
        choice(1);
    }

    public void steer()
    {
        choice(2);
    }

    public void manual()
    {
        choice(3);
    }

    /// <summary>
    /// mode is compared with Level.DrivingMode values, so the 0-3 passed by the buttons must equal
    /// those values. Other values are ignored.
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
        // Glow needs four entries; every glow except the chosen one is switched off.
        Glow[mode].SetActive(true);
        for(int i = 0; i < 4; i ++ )
        {
            if (i != mode)
                Glow[i].SetActive(false);
        }
    }
}
