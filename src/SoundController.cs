/*
 * A single persistent object owning the Muted flag, where 0 or absent means sound on and 1 means
 * off. ToggleSound flips the flag and sets AudioListener.volume to match.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    static SoundController instance = null;
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != instance)
        {
            Destroy(gameObject);
            return;
        }
    }

    public void ToggleSound()
    {
        if (PlayerPrefs.GetInt("Muted", 0) == 0)
        {
            PlayerPrefs.SetInt("Muted", 1);
            AudioListener.volume = 0.0f;
        }
        else
        {
            PlayerPrefs.SetInt("Muted", 0);
            AudioListener.volume = 1.0f;
        }

    }


}
