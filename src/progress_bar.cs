/*
 * While clickCount.stage.stageN is 1, keeps the M and P bar images shown and moves its slider: +3
 * on a frame with a Space press, −0.03 on every other frame. bars.correct is then true only for
 * values from 30 to 50 inclusive. catching_bar reads this flag to choose whether its own slider
 * rises or falls.
 */
using UnityEngine;
using UnityEngine.UI;

public class progress_bar : MonoBehaviour
{
    private Slider silder;
    public int order;
    public static class bars
    {
        public static bool correct;
    }



    // Start is called before the first frame update
    void Start()
    {
        silder = GetComponent<Slider>();
    }

    // Update is called once per frame
    void Update()
    {
        if (clickCount.stage.stageN == 1)
        {

            GameObject.Find("BackgroundM").GetComponent<Image>().enabled = true;
            GameObject.Find("FillM").GetComponent<Image>().enabled = true;
            GameObject.Find("HandleM").GetComponent<Image>().enabled = true;
            GameObject.Find("BackgroundP").GetComponent<Image>().enabled = true;
            GameObject.Find("FillP").GetComponent<Image>().enabled = true;
            GameObject.Find("HandleP").GetComponent<Image>().enabled = true;
            
            
            // Holding Space counts only once, and 100 idle frames undo one press (100 × 0.03 = 3).
            if (Input.GetKeyDown(KeyCode.Space))
            {
                silder.value = silder.value + 3f;

            }
            else
            {
                silder.value = silder.value - 0.03f;

            }
            if (silder.value <= 50f && silder.value >= 30f)
            {
                bars.correct = true;
            }
            else
            {
                bars.correct = false;
            }


        }

        
    }
}
