using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts down from 3 s each frame. "f0" rounds to whole seconds, so 2.6 shows "3".
/// </summary>
public class Cronometer : MonoBehaviour
{
    public static Cronometer instance;
   public Text cronometer;
    private float time = 3;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;
        cronometer.text = time.ToString("f0");
    }
}
