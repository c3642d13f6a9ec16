/*
 * Controls a second slider during stage 1 only. Space adds 3, and each frame without it drains
 * 0.03. bars.correct reports whether the value lies in the 30 to 50 band, which catching_bar3 uses
 * to fill or drain.
 */
using UnityEngine.UI;
using UnityEngine;

public class progress_bar3 : MonoBehaviour
{
    // Start is called before the first frame update
    private Slider silder;
    public int order;
    void Start()
    {
        silder = GetComponent<Slider>();
    }

    public static class bars
    {
        public static bool correct;
    }

    // Update is called once per frame
    void Update()

    {
        if (clickCount3.stage.stageN == 1)
        {
            GameObject.Find("BackgroundM").GetComponent<Image>().enabled = true;
            GameObject.Find("FillM").GetComponent<Image>().enabled = true;
            GameObject.Find("HandleM").GetComponent<Image>().enabled = true;
            GameObject.Find("BackgroundP").GetComponent<Image>().enabled = true;
            GameObject.Find("FillP").GetComponent<Image>().enabled = true;
            GameObject.Find("HandleP").GetComponent<Image>().enabled = true;

            if (Input.GetKeyDown(KeyCode.Space))
            {
                silder.value += 3;
            }
            else
            {
                // The drain is per frame and not scaled by time, so one 3-point press is undone
                // after 100 idle frames.
                silder.value -= 0.03f;
            }


            // Both ends are inclusive. From 0 with no drain, ten presses reach 30 and seventeen
            // overshoot 50.
            if (silder.value <= 50 && silder.value >= 30)//进度条进入target范围时返回真
            {
                bars.correct = true;
            }
            else
            bars.correct = false;
        }


    }
}
