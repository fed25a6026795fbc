/*
 * Keeps one GameSound object alive across scene loads. The first one marks itself with
 * DontDestroyOnLoad, and any later copy destroys its own GameObject.
 */
using UnityEngine;

public class GameSound : MonoBehaviour
{
    
    static GameSound instance = null;

    

    
    void Awake()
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
}
