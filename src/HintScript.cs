using System.Collections;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HintScript : MonoBehaviour
{

    public AdsManager adsManager;
    public Scene scene;     //Şu anki sahne 
    public string currentScene;
    public string currentHint;
    public Image hintImage;
    public GameObject hinter;
    public GameObject wannaHint;
    public Button showHintButton;

    /// <summary>
    /// Needs active GameObjects named "Reklamci" and "ShowHint" in the open scene. Otherwise Find
    /// returns null and GetComponent throws.
    /// </summary>
    void Awake()
    {

        adsManager = GameObject.Find("Reklamci").GetComponent<AdsManager>();
        showHintButton = GameObject.Find("ShowHint").GetComponent<Button>();


    }
    // Start is called before the first frame update
    void Start()
    {
        wannaHint.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        HintImager();
    }

    public void HintImager()
    {
        scene = SceneManager.GetActiveScene();
        // Same "Level<number>" naming rule as GameManager. The hint sprite is reloaded every
        // frame.
        currentScene = scene.name.Substring(5);
        currentHint = "Hint" + currentScene;
        hintImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("Hints/" + currentHint);
    }


    public void ShowHint()
    {
        hinter.gameObject.SetActive(true);
        wannaHint.SetActive(false);
    }

    public void CloseHint()
    {
        hinter.gameObject.SetActive(false);
    }

    public void ShowWannaHint()
    {
        wannaHint.SetActive(true);

        StartCoroutine("FindHintButton");


    }
    public void CloseWannaHint()
    {
        wannaHint.SetActive(false);
    }

    /// <summary>
    /// Started once the offer panel is shown: finds its ShowHint button again, as Awake does.
    /// </summary>
    IEnumerator FindHintButton()
    {
        showHintButton = GameObject.Find("ShowHint").GetComponent<Button>();
        yield return null;
    }
}
