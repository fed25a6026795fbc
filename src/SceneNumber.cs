using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class SceneNumber : MonoBehaviour
{
    public Text levelText;


    // Start is called before the first frame update
    void Start()
    {
        Scene scene = SceneManager.GetActiveScene();
        // "Level7" becomes "Level 7". A scene name shorter than 5 characters throws.
        levelText.text = "Level " + scene.name.Substring(5);
    }
}
