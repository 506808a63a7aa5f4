/*
 * Drives a sound settings dialog. Start hides the dialog, shows the on or off button and enables
 * the AudioSource from the saved SoundOn value, where 0 (also the default when unset) means on and
 * 1 means off. The toggle handler flips that saved value, both buttons and the AudioSource
 * together. The other two handlers only show or hide the dialog.
 */
using UnityEngine;


public class SoundSettings : MonoBehaviour
{
    public GameObject SoundSettingDialogue;
    public GameObject OnButton;
    public GameObject OffButton;
    private bool isSoundOn = true;
    public AudioSource AudioLisner;



    void Start()
    {
        SoundSettingDialogue.SetActive(false);
        if (PlayerPrefs.GetInt("SoundOn") == 0)
        {
            OnButton.SetActive(true);
            OffButton.SetActive(false);
            AudioLisner.enabled = true;
        }
        else
        {
            OnButton.SetActive(false);
            OffButton.SetActive(true);
            AudioLisner.enabled = false;
        }
    }

    void Update()
    {

    }

    public void SoundOnOffButtonOnClick()
    {
        // Every toggle click first tries to show an interstitial, which does nothing if no ad is
        // ready.
        UnityAdsScript.ShowUnityInterstitial();

        // The saved value, not isSoundOn, decides the direction, so the toggle always matches what
        // Start loaded.
        if (PlayerPrefs.GetInt("SoundOn") == 0)
        {
            isSoundOn = false;
            OnButton.SetActive(false);
            OffButton.SetActive(true);
            PlayerPrefs.SetInt("SoundOn", 1);
            AudioLisner.enabled = false;
        }
        else
        {
            isSoundOn = true;
            OnButton.SetActive(true);
            OffButton.SetActive(false);
            PlayerPrefs.SetInt("SoundOn", 0);
            AudioLisner.enabled = true;
        }
    }


    public void DoneButtonOnClick()
    {
        SoundSettingDialogue.SetActive(false);
    }

    public void SettingButtonOnClick()
    {
        SoundSettingDialogue.SetActive(true);
    }


}
