/*
 * On slider change, stores the value through Level, then applies the stored volume globally.
 */
using UnityEngine;

public class musicChange : MonoBehaviour 
{
    public UISlider musicSlider;

    public void changeVolume()
    {
        Level.SetVolume(musicSlider.value);
        AudioListener.volume = Level.GetVolume();
    }
}
