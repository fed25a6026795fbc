/*
 * Menu button handlers that move between scenes through the SceneFader and manage saved progress
 * in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class MainMenu : MonoBehaviour
{
    public string levelToLoad = "Level1";
    private int lastLevel;
    public SceneFader sceneFader;

    public void Play()
    {
        sceneFader.FadeTo(levelToLoad);
    }
    public void Continue()
    {
        // levelReached is stored as the solved level plus two. Solving Level3 saves 5, so
        // lastLevel becomes 4 and play resumes at Level4. A missing key reads as 0, gives -1, and
        // falls back to levelToLoad.
        lastLevel = PlayerPrefs.GetInt("levelReached") - 1;
        if(lastLevel > 1)
        {
            sceneFader.FadeTo("Level" + lastLevel);
        }
        else
        {
            sceneFader.FadeTo(levelToLoad);
        }
    }
    public void Levels()
    {
        sceneFader.FadeTo("LevelSelect");
    }
    public void MainMenuLoad()
    {
        sceneFader.FadeTo("MainMenu");
    }
    public void Instagram() //In mobile we will open with Instagram
    {
        Application.OpenURL("https://www.instagram.com/example_account/");
    }
    public void StoreLink() //Open with google play store
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.puzzleapp");
    }
    public void DeletePlayerPrefs()
    {
        // This also clears the Muted sound setting along with level progress.
        PlayerPrefs.DeleteAll();
        Debug.Log("PlayerPrefs Silindi!");
    }


}
