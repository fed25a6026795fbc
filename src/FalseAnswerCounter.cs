using UnityEngine;

public class FalseAnswerCounter : MonoBehaviour
{
    public float falseAnswerCount; //Yanlış cevaplama sayısı
    public bool showHint;

    public void FalseCounter()
       {
        //Yanlış butonu seçildiğinde değerler ve log
        falseAnswerCount += 1;
        Debug.Log(falseAnswerCount);
       }
       
        /// <summary>
        /// showHint is set only when the count equals exactly 3. The count is never reset here, so
        /// later wrong answers do not set it again.
        /// </summary>
        public void WannaHint()
    {
        //Üç yanlış cevaptan sonra value true oluyor.
       
        if(falseAnswerCount == 3)
        {
            showHint = true;
            Debug.Log("Hint lazım mı?");
        }
    }

}
