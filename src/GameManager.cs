using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Assertions.Comparers;
using GoogleMobileAds.Api;

/// <summary>
/// Per-level controller. instance is overwritten in every Awake, so it points at the latest loaded
/// level.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    [Header("-------------------------Scene Setups---------------------")]
    public SceneFader sceneFader;

    public InputField InputField; //Level cevap alanı
    [Header("-------------------------Panels---------------------")]
    public GameObject hinter; //Hintin geldiği panel
    public GameObject solutioner; //Level çözümünün geldiği panel
    public GameObject solutionAccess;
    public GameObject wannaHint; //İpucu almak istiyor musun panelleri
    public GameObject truePanel; //Doğru cevap verildiği zaman gözükecek panel
    public GameObject falseAnswer; //Yanlış cevapta gözükecek panel
    public GameObject rewardedNotReady; //Video oynatılmadığında gözükecek panel
    [Header("-------------------------Hint Setups---------------------")]
    public string currentScene;
    public string currentLevel;
    public string nextLevel;
    public Image questionImage, hintImage, solutionImage;
    public bool isHintActivated = false;
    public Scene scene;     //Şu anki sahne 
    [Header("-------------------------Level Setups---------------------")]
    public string trueAnswer; //Levelin doğru cevabı
    string playerAnswer; //Oyuncunun yazdığı ve toplandığı cevap
    public int levelToUnlock = 2; //Sonraki seviye plaeyerprefs için 
    [HideInInspector]
    public float falseAnswerCount; //Yanlış cevaplama sayısı
    private Coroutine wannaHintCoroutine;

    //Awake de bunu atıyoruz. Hintimageri initialize ettiğimiz yerde Unity hata gönderiyor duplicateleri olduğundan. Bu en sağlıklı yol gibime geliyor
    private void Awake()   
    {
        instance = this;
    }
    void Start()    
    {
        falseAnswer.SetActive(false);
    }
    void Update()
    {
        NeedHint();
        HintImager();
    }
    public void ButtonPressed()
    {
        //Butona basılınca seçilen obje ismi playerAnswer stringine toplanır ve inputun text'i toplanan cevaba eşitlenir
        playerAnswer += EventSystem.current.currentSelectedGameObject.name;
        InputField.text = playerAnswer;
    }
    public void EnterAnswer()
    {
        Input.GetKeyDown(KeyCode.Return); //Entera basıldığındaki durumu input fielddaki text true answer olan texte eşitse true panele ve oyuncyu seviye bir ilerider olacakmış gibi playerprefsleme
        // Compares the field's text rather than playerAnswer, so text typed directly into the
        // InputField also counts.
        if (InputField.text == trueAnswer)
        {
            Debug.Log("Doğru");
            truePanel.SetActive(true);
            playerAnswer = string.Empty; //Toplanan cevabı ve playerprefs i sıfırlıyoruz
            // levelToUnlock is already this level + 1 (set in HintImager). Level3 stores 5, and
            // MainMenu.Continue subtracts 1 and opens Level4.
            PlayerPrefs.SetInt("levelReached", levelToUnlock+1);
            falseAnswerCount = 0; // Doğru cevapta yanlış sayısı sıfırlanır

            wannaHint.SetActive(false);
            // Stops a pending hint offer so it cannot appear over the success panel.
            if (wannaHintCoroutine != null)
            {
                StopCoroutine(wannaHintCoroutine);
                wannaHintCoroutine = null;
            }
            hinter.SetActive(false);
            solutioner.SetActive(false);
        }
        else { //cevabı sıfırlıyoruz ve yanlış ekranı geliyor kapanıyor
            InputField.text = string.Empty;
            playerAnswer = string.Empty;
            Debug.Log("Yanlış");
            falseAnswer.SetActive(true);
            StartCoroutine(FalseAnswerDestroy());
            // NeedHint, in the next Update, reacts when this reaches 3.
            falseAnswerCount += 1;
            Debug.Log(falseAnswerCount);
        }
    }

    /// <summary>
    /// Hides the wrong-answer panel after 1 s. Each wrong answer starts its own timer.
    /// </summary>
    IEnumerator FalseAnswerDestroy() 
    {
        yield return new WaitForSeconds(1f);
        falseAnswer.SetActive(false);
    }
    
    public void NextLevelButton() //Doğru ise üstteki panelde ki buton sonraki sahneye geçiş
    {
        sceneFader.FadeTo(nextLevel);
    }

    IEnumerator ShowWannaHint() //hint teklifinin biraz beklenerek gelmesi
    {
        yield return new WaitForSeconds(2f);
        wannaHint.SetActive(true);
    }

    public void FalseCounter()
    {
        falseAnswerCount += 1;
        Debug.Log("Yanlış Sayısı" + falseAnswerCount);
    }
    public void HintImager() //Sahnenin isminden resourece içindeki ilgili olana image load ediyor
    {
        // Runs every frame. Scene names must be "Level" followed by a number: Substring(5) of
        // "Level12" is "12", and any other name makes Substring or int.Parse throw.
        scene = SceneManager.GetActiveScene();
        currentLevel = scene.name;
        currentScene = scene.name.Substring(5);
        int sceneInt = int.Parse(currentScene) + 1;
        levelToUnlock = sceneInt;
        nextLevel = "Level" + sceneInt;

        // Loads Resources/Hints/HintN, Solutions/AnswerN and Levels/LevelN. A missing file gives a
        // null sprite.
        hintImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("Hints/Hint" + currentScene);
        solutionImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("Solutions/Answer" + currentScene);
        questionImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("Levels/Level" + currentScene);


    }
    /// <summary>
    /// The counter resets as soon as the offer is scheduled. The offer therefore starts once per
    /// three wrong answers and appears 2 s later.
    /// </summary>
    public void NeedHint() //3 yanlıştan sonra hint gelmesi
    {
        if (falseAnswerCount == 3)
        {
            wannaHintCoroutine = StartCoroutine(ShowWannaHint());
            Debug.Log("Hint lazım mı?");
            falseAnswerCount = 0;
        }
    }

    public void RewardedIsNotReady()
    {
        StartCoroutine(RewardedNotReadyClose());
    }

    IEnumerator RewardedNotReadyClose()
    {
        yield return new WaitForSeconds(1.5f);
        rewardedNotReady.SetActive(false);
    }
    public void ClearAnswerInput() //inputfielddaki textin clear button ile temizlenmesi
    {
        playerAnswer = string.Empty;
        InputField.text = string.Empty;
    }
    public void WannaHint()
    {
        
    }

    public void CloseHintOffer() //İpucu teklifini kapatma
    {
        wannaHint.SetActive(false);
        
    }
    public void ShowHint() //ipucu gösterme
    {
        hinter.SetActive(true);
        wannaHint.SetActive(false);
        isHintActivated = true;

    }
    public void CloseHint() //İpucu alanını kapatma
    {
        hinter.SetActive(false);
    }
    /// <summary>
    /// Without the hint unlocked, this only flashes the solutionAccess panel for 1.5 s.
    /// </summary>
    public void ShowSolution() //Ana paneldeki çözümü göster butonu direkt olarak Hintdeki çözümü göster butonu
    {
        if (isHintActivated)
        {
            solutioner.SetActive(true);
            wannaHint.SetActive(false);
           
        }
        else
        {
            AccessToSolution();
        }
    }
    public void AccessToSolution()
    {
        solutionAccess.SetActive(true);
        StartCoroutine("CloseAccessSolution");
    }
    IEnumerator CloseAccessSolution()
    {
        yield return new WaitForSeconds(1.5f);
        solutionAccess.SetActive(false);
    }
    public void CloseSolution() //Çözüm kapatıcı
    {
        solutioner.SetActive(false);
    }


}
