/*
 * Fades a full-screen black image out when a scene starts and back in before loading another
 * scene. Each frame it sets the alpha to curve.Evaluate(t) as t moves between 0 and 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SceneFader : MonoBehaviour
{

    public Image img;
    public AnimationCurve curve;
    /// <summary>
    /// The fraction of the fade covered per second. At 0.2, each fade takes about five seconds.
    /// </summary>
    public float speed = 0.2f;

    void Start()
    {
        StartCoroutine(FadeIn());
    }
    public void FadeTo(string scene)
    {
        StartCoroutine(FadeOut(scene));
    }
    IEnumerator FadeIn()
    {
        float t = 1f;
        while (t > 0f)
        {
            t -= Time.deltaTime * speed;
            float a = curve.Evaluate(t);
            img.color = new Color(0f, 0f, 0f, a);
            yield return 0;
        }
     

    }

    IEnumerator FadeOut(string scene)
    {
        float t = 0f;
        while (t < 1f)
        {
            t += Time.deltaTime * speed;
            float a = curve.Evaluate(t);
            img.color = new Color(0f, 0f, 0f, a);
            yield return 0;

        }
       
        // The scene loads only after t reaches 1, so the screen is fully covered first.
        SceneManager.LoadScene(scene);


    }
}
