/*
 * Keeps one rewarded video ad loaded through the Google Mobile Ads shared RewardBasedVideoAd and
 * turns each earned reward into the next hint or solution step. The instance that Awake keeps
 * loads an ad in Start. Every closed ad triggers a new load, so a fresh ad is requested after each
 * showing. The button handlers check readiness and call RewardedReklamGoster, which either shows a
 * loaded ad or polls up to ten seconds for one. The OnAdRewarded handler then runs the stored
 * delegate and moves isHintShowed, then isSolutionShowed, forward. GameManager.instance must exist
 * for the button and reward paths.
 */
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine;

public class AdsManager : MonoBehaviour
{

    [Header("-------------------------Reklam Ayarları---------------------")]
    [Header("Ad Unit ID'ler")]
    public string rewardedVideoID;

    [Header("Test Modu")]
    public bool testMod;
    public string testDeviceID;
    
    [Header("Diğer Ayarlar")]
    public bool cocuklaraYonelikReklamGoster;
    /// <summary>
    /// Progress flags set only by the reward handler: the first reward sets isHintShowed, the
    /// second sets isSolutionShowed, and nothing in this class resets them.
    /// </summary>
    public bool isHintShowed = false;
    public bool isSolutionShowed = false;

    private static AdsManager instance = null;
    /// <summary>
    /// Set five seconds after each LoadAd call; until it passes, RewardedReklamGoster treats the
    /// earlier request as still pending and does not send another.
    /// </summary>
    private float rewardedVideoIstekTimeoutZamani;
    /// <summary>
    /// Held so that a second show request stops the first waiting coroutine instead of running two
    /// pollers that could both call Show.
    /// </summary>
    private IEnumerator rewardedVideoGosterCoroutine;
    /// <summary>
    /// Callback from the latest RewardedReklamGoster call, run when a reward arrives; the buttons
    /// pass null.
    /// </summary>
    private RewardedVideoOdul odulDelegate;
    
    public delegate void RewardedVideoOdul(Reward odul);

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (this != instance)
        {
            // Later copies remove their whole GameObject so that only one object subscribes to the
            // shared ad events.
            Destroy(this.gameObject);
            return;
        }
    }

    void Start()
    {
        // Keeps a copy that Awake has already marked for destruction from loading a second ad.
        if (this != instance)
        {
            return;
        }

        RewardedReklamYukle();
    }

    // RewardBasedVideoAd.Instance outlives the scene: a destroyed level's handlers must not answer the next level's ads.
    void OnDestroy()
    {
        RewardBasedVideoAd.Instance.OnAdClosed -= RewardedVideoDelegate;
        RewardBasedVideoAd.Instance.OnAdRewarded -= RewardedVideoOdullendir;
    }

    private void RewardedReklamYukle()
    {
        // With no ID nothing is subscribed or loaded, even in test mode.
        if (string.IsNullOrEmpty(rewardedVideoID))
        {
            return;
        }

        RewardBasedVideoAd rewardedReklam = RewardBasedVideoAd.Instance;
        // Removing each handler before adding it keeps a single subscription, even though this
        // runs again after every closed ad.
        rewardedReklam.OnAdClosed -= RewardedVideoDelegate;
        rewardedReklam.OnAdClosed += RewardedVideoDelegate;

        rewardedReklam.OnAdRewarded -= RewardedVideoOdullendir;
        rewardedReklam.OnAdRewarded += RewardedVideoOdullendir;

        AdRequest request = ReklamIstegiOlustur(false);

        if (testMod) 
        {
            rewardedReklam.LoadAd(request, "ca-app-pub-3940256099942544/5224354917");
        }
        else
        {
            rewardedReklam.LoadAd(request, rewardedVideoID);
        }
        
        // Starts the five-second window. For example, a load at 2.0 s blocks new requests until
        // 7.0 s.
        rewardedVideoIstekTimeoutZamani = Time.realtimeSinceStartup + 5.0f;
    }

    /// <summary>
    /// The flag only decides whether the simulator and testDeviceID are registered as test devices.
    /// The child-directed tag depends on cocuklaraYonelikReklamGoster alone.
    /// </summary>
    AdRequest ReklamIstegiOlustur(bool testModu)
    {
        AdRequest.Builder builder = new AdRequest.Builder();

        if (testModu)
        {
            builder.AddTestDevice("SIMULATOR")      // Simülatorden gelen istekler
                .AddTestDevice(testDeviceID);       // Test Cihazı
        }

        if (cocuklaraYonelikReklamGoster)
        {
            // Çocuklar için uygun İçerik isteği
            builder.TagForChildDirectedTreatment(true)
                .AddExtra("is_designed_for_families", "true");
        }

        return builder.Build();
    }

    /// <summary>
    /// Runs on every close, whether or not the ad was watched to the reward, so another ad is
    /// always requested.
    /// </summary>
    private void RewardedVideoDelegate(object sender, System.EventArgs e)
    {
        RewardedReklamYukle();
    }

    /// <summary>
    /// Returns false until some AdsManager has run Awake.
    /// </summary>
    public static bool RewardedReklamHazirMi()
    {
        if (instance == null)
        {
            return false;
        } 

        return RewardBasedVideoAd.Instance.IsLoaded();
    }

    /// <summary>
    /// Sends a load request only when no ad is loaded, which avoids replacing one that is ready.
    /// </summary>
    public static void RewardedReklamAl()
    {
        if (instance == null)
        {
            return;
        }

        if (RewardBasedVideoAd.Instance.IsLoaded())
        {
            return;
        }

        instance.RewardedReklamYukle();
    }

    /// <summary>
    /// Example: after a load at 0 s, a call at 3 s with no ad sends no new request and waits until
    /// 13 s. A call at 7 s reloads, which moves the window to 12 s, and then waits until 17 s.
    /// </summary>
    public static void RewardedReklamGoster(RewardedVideoOdul HintGoster)
    {
        if (instance == null)
        {
            return;
        }

        if (instance.rewardedVideoGosterCoroutine != null)
        {
            instance.StopCoroutine(instance.rewardedVideoGosterCoroutine);
            instance.rewardedVideoGosterCoroutine = null;
        }

        instance.odulDelegate = HintGoster;

        RewardBasedVideoAd rewardedReklam = RewardBasedVideoAd.Instance;
        if (rewardedReklam.IsLoaded())
        {
            rewardedReklam.Show();
        }
        else {
            if (Time.realtimeSinceStartup >= instance.rewardedVideoIstekTimeoutZamani)
            {
                instance.RewardedReklamYukle();
            }
            instance.rewardedVideoGosterCoroutine = instance.RewardedVideoGosterCoroutine();
            instance.StartCoroutine(instance.rewardedVideoGosterCoroutine);
        }
    }

    /// <summary>
    /// Checks once per frame. After ten real-time seconds it ends without showing anything and
    /// without telling the caller.
    /// </summary>
    IEnumerator RewardedVideoGosterCoroutine()
    {
        RewardBasedVideoAd rewardedReklam = RewardBasedVideoAd.Instance;

        float istekTimeoutAni = Time.realtimeSinceStartup + 10;

        while (!rewardedReklam.IsLoaded())
        {
            if (Time.realtimeSinceStartup > istekTimeoutAni)
            {
                yield break;
            }
            yield return null;
        }
        
        rewardedReklam.Show();
    }

    /// <summary>
    /// A hint already earned is shown again without an ad. Otherwise a ready ad is played, or the
    /// not-ready panel opens and GameManager closes it later.
    /// </summary>
    public void RewardToHintButton()
    {
        if (RewardedReklamHazirMi() || isHintShowed)
        {
            if (!isHintShowed)
            {
              RewardedReklamGoster(null);
            }
            else if (isHintShowed)
            {
               GameManager.instance.ShowHint();
            }

        }
        else if (!RewardedReklamHazirMi() && !isHintShowed)
        {
            GameManager.instance.rewardedNotReady.SetActive(true);
            GameManager.instance.RewardedIsNotReady();
        }


    }

    /// <summary>
    /// The solution ad plays only after the hint is earned. With neither earned, the
    /// solution-access panel opens instead, and an earned solution is shown again for free.
    /// </summary>
    public void RewardToSolutionButton()
    {

        if (RewardedReklamHazirMi() || isSolutionShowed)
        {
            if (isHintShowed && !isSolutionShowed)
            {
                RewardedReklamGoster(null);
            }
            else if (isHintShowed && isSolutionShowed)
            {
                GameManager.instance.ShowSolution();
            }
            else if (!isHintShowed && !isSolutionShowed)
            {
                GameManager.instance.AccessToSolution();
            }
        }
        else if (!RewardedReklamHazirMi() && !isSolutionShowed)
        {
            GameManager.instance.rewardedNotReady.SetActive(true);
            GameManager.instance.RewardedIsNotReady();
        }
    }

    /// <summary>
    /// Each reward advances one step, hint first and then solution. Any further rewards only run
    /// the delegate.
    /// </summary>
    private void RewardedVideoOdullendir(object sender, Reward odul)
    {
        if (odulDelegate != null)
        {
            odulDelegate(odul);
        }

        if (!isHintShowed && !isSolutionShowed)
        {
            GameManager.instance.ShowHint();
            isHintShowed = true;
        }
        else if (isHintShowed && !isSolutionShowed)
        {
            GameManager.instance.ShowSolution();
            isSolutionShowed = true;
        }
        
    }
}
