/*
 * Enables the AudioSource on wake when the saved SoundOn value is 0, including when the key was
 * never set, and disables it otherwise.
 */
using UnityEngine;

public class SoundControllerInWholeGame : MonoBehaviour
{

    public AudioSource AudioLisner;

    void Awake()
    {
        if (PlayerPrefs.GetInt("SoundOn") == 0)
        {
            AudioLisner.enabled = true;
        }
        else
        {
            AudioLisner.enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
