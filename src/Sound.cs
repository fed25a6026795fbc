/*
 * Drives a mute button. It reads the Muted PlayerPrefs flag to set AudioListener volume, the
 * button sprite and the label. On a press it asks the persistent SoundController to flip that flag
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sound : MonoBehaviour
{
    private SoundController soundController;
    public Button musicToggleButton;

    public Image buttonImage;
    public Text buttonText;

    public Sprite musicOnSprite;
    public Sprite musicOffSprite;

    // Start is called before the first frame update
    void Start()
    {
        // Finds the SoundController that survives scene loads. If none is in the scene, the field
        // stays null.
        soundController = FindObjectOfType<SoundController>();
        UpdateIconAndVolume();
    }
    public void PauseSounds()
    {
        soundController.ToggleSound();
        // Must run after ToggleSound, because it reads the flag that ToggleSound has just written.
        UpdateIconAndVolume();


    }
    void UpdateIconAndVolume()
    {

        // A missing key counts as 0, so sound starts on.
        if (PlayerPrefs.GetInt("Muted", 0) == 0)
        {
            AudioListener.volume = 1.0f;
            buttonImage.GetComponent<Image>().sprite = musicOnSprite;
            buttonText.GetComponent<Text>().text = "声音开";
        }
        else
        {
            AudioListener.volume = 0.0f;
            buttonImage.GetComponent<Image>().sprite = musicOffSprite;
            buttonText.GetComponent<Text>().text = "声音关";
        }
    }
}
