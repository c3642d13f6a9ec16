/*
 * Steps the shared clickCount.stage.stageN through three stages. Stage 1 moves the slider up 0.07
 * or down 0.05 per frame, as progress_bar.bars.correct says, and at exactly 100 swaps the M and P
 * bars for the QTE and enters stage 2. Stage 2 counts timer down and takes Space only while timer
 * lies between 1 and 2, which reaches stage 3. When timer expires it resets to stage 1 with the
 * slider at 0. Stage 3 waits out timer2, then sets pass.value to 1000.
 */
using UnityEngine;
using UnityEngine.UI;

public class catching_bar : MonoBehaviour
{
    public static class pass {
        public static int value;
    }

    public Animator ani;
    private Slider silder;
    public float timer = 2f;
    public float timer2 = 4f;

    // Start is called before the first frame update
    void Start() {
        silder = GetComponent<Slider>();
    }

    // Update is called once per frame
    void Update() {
        if (clickCount.stage.stageN == 1)
        {
            if (progress_bar.bars.correct)
            {
                // The step is per frame, so timing depends on frame rate: climbing from 0 to 100
                // takes at least 1429 frames of correct being true.
                silder.value = silder.value + 0.07f;
            }
            else
            {
                silder.value = silder.value - 0.05f;
            }
            if (silder.value == 100f)
            {
                GameObject.Find("BackgroundM").GetComponent<Image>().enabled = false;
                GameObject.Find("FillM").GetComponent<Image>().enabled = false;
                GameObject.Find("HandleM").GetComponent<Image>().enabled = false;
                GameObject.Find("BackgroundP").GetComponent<Image>().enabled = false;
                GameObject.Find("FillP").GetComponent<Image>().enabled = false;
                GameObject.Find("HandleP").GetComponent<Image>().enabled = false;
                GameObject.Find("QTE").GetComponent<Image>().enabled = true;
                GameObject.Find("QTE").GetComponent<Animator>().enabled = true;
                GameObject.Find("QTE外圈").GetComponent<Image>().enabled = true;
                GameObject.Find("言弹图").GetComponent<Image>().enabled = true;
                GameObject.Find("言弹").GetComponent<Text>().enabled = true;

                ani.Play("qte");
                clickCount.stage.stageN = 2;
            }
        }
        // This is a separate if, not an else-if, so the frame that switches to stage 2 also runs
        // this block and starts the countdown at once.
        if (clickCount.stage.stageN == 2)
        {
            timer -= Time.deltaTime;
            // Timer starts at 2, so only the first second counts: Space at 0.4 s (timer 1.6) hits,
            // and Space at 1.3 s (timer 0.7) does nothing.
            if (timer >= 1f && timer <= 2f && Input.GetKeyDown(KeyCode.Space))
            {
                ani.SetBool("correct", true);
                clickCount.stage.stageN = 3;
            }
            if (timer <= 0)
            {
                clickCount.stage.stageN = 1;
                GameObject.Find("QTE").GetComponent<Image>().enabled = false;
                GameObject.Find("QTE外圈").GetComponent<Image>().enabled = false;
                GameObject.Find("言弹图").GetComponent<Image>().enabled = false;
                GameObject.Find("QTE").GetComponent<Animator>().enabled = false;
                GameObject.Find("言弹").GetComponent<Text>().enabled = false;
                silder.value = 0;
                timer = 2f;
            }
        }
        if(clickCount.stage.stageN == 3)
        {
            GameObject.Find("QTE").GetComponent<Image>().enabled = false;
            GameObject.Find("QTE外圈").GetComponent<Image>().enabled = false;
            GameObject.Find("背景音乐").GetComponent<AudioSource>().enabled = false;
            GameObject.Find("文字碎裂").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("文字碎裂").GetComponent<Animator>().enabled = true;
            // timer2 is never reset in this class, so its 4 seconds are spent once; until then
            // this branch only ticks it down.
            if (timer2 < 0)
            {
                GameObject.Find("言弹图").GetComponent<Image>().enabled = false;
                GameObject.Find("QTE").GetComponent<Animator>().enabled = false;
                GameObject.Find("言弹").GetComponent<Text>().enabled = false;
                GameObject.Find("QTE音效").GetComponent<AudioSource>().enabled = true;
                pass.value = 1000;
            }
            
            else
            {
                timer2 -= Time.deltaTime;
            }
        }



        
    }
}
