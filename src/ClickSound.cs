/*
 * Holds a click AudioClip assigned in the Inspector; the class has no code that plays it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClickSound : MonoBehaviour
{
    public AudioClip click;

  
}
