/*
 * Restores the saved control scheme and sound choice when the settings screen starts, by calling
 * the same click handlers the buttons use. Each handler updates the visible ticks or sound
 * objects, applies the setting and writes its code back to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class setting : MonoBehaviour
{
    public GameObject SoundOn,SoundOf,OnClickUI,OnClickSteering,OnClickTilt;
    public GameObject UITick, SteeringTick, TiltTick;

    void Start()
    {
        
        // A missing "Control" key reads as 0, so a first run selects UI control; stored values
        // outside 0–2 leave the ticks as placed in the scene.
        if (PlayerPrefs.GetInt("Control") == 0)
        {
            OnClickUiButton();
        }
        else if (PlayerPrefs.GetInt("Control") == 1)
        {
            OnClickSteeringButton();
        }
        else if (PlayerPrefs.GetInt("Control") == 2)
        {
            OnClickTiltButton();
        }
        // Code 0 means audible and 1 muted; a missing key also reads as 0, so sound starts on.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            OnClickSoundon();
        }
        else if (PlayerPrefs.GetInt("Sound") == 1)
        {
            OnClickSoundof();
        }


    }

    // Update is called once per frame
    void Update()
    {
        
    }


    
    public void OnClickUiButton()
    {
        // Exactly one tick stays visible, matching the stored Control code.
        UITick.SetActive(true);
        SteeringTick.SetActive(false);
        TiltTick.SetActive(false);
        PlayerPrefs.SetInt("Control", 0);
        
    }
    public void OnClickSteeringButton()
    {
        UITick.SetActive(false);
        SteeringTick.SetActive(true);
        TiltTick.SetActive(false);
        PlayerPrefs.SetInt("Control", 1);
    }
    public void OnClickTiltButton()
    {
        UITick.SetActive(false);
        SteeringTick.SetActive(false);
        TiltTick.SetActive(true);
        PlayerPrefs.SetInt("Control", 2);

    }
    public void OnClickSoundon()
    {
        // While sound is on, SoundOf is shown and SoundOn hidden; OnClickSoundof swaps them.
        SoundOf.SetActive(true);
        SoundOn.SetActive(false);
        AudioListener.volume = 1;
        PlayerPrefs.SetInt("Sound", 0);
        
    }
    public void OnClickSoundof()
    {
        SoundOf.SetActive(false);
        SoundOn.SetActive(true);
        AudioListener.volume = 0;
        PlayerPrefs.SetInt("Sound", 1);
    }
}
