/*
 * Runs a three-stage minigame keyed on the shared clickCount3.stage.stageN. In stage 1 this slider
 * fills while progress_bar3 reports its bar in the target band, and drains otherwise. Reaching 100
 * swaps the bars for a QTE prompt and moves to stage 2. There, Space in the first second advances
 * to stage 3, and timing out restarts stage 1. Stage 3 shows shattering text and finishes after
 * four seconds.
 */
using UnityEngine.UI;
using UnityEngine;

public class catching_bar3 : MonoBehaviour
{
    private Slider silder;
    public Animator ani;

    // Start is called before the first frame update
    void Start()
    {
        silder = GetComponent<Slider>();
    }

    public static class pass
    {
        /// <summary>
        /// Rewritten every frame: first the slider value, then 150 during stage 2 and 1000 once
        /// stage 3 ends, so readers see the last write.
        /// </summary>
        public static float value;
    }

    //切换阶段用的计时器
    public float timer = 2;
    //主角回神的计时器
    public float timer2 = 4;

    // Update is called once per frame
    void Update()
    {

        pass.value = silder.value;

        // These are separate ifs, not else-ifs, so a stage set here is handled by the next block
        // in the same frame.
        if (clickCount3.stage.stageN == 1)
        {
            //第一阶段，判断值在条内就增加，否则一直减小，直到增加到100，开启第二阶段
            if (progress_bar3.bars.correct)
            {
                silder.value += 0.07f;
            }
            else
            {
                silder.value -= 0.05f;
            }

            // Slider clamps value to its range, so with a maximum of 100 the final step lands
            // exactly on 100.
            if (silder.value == 100)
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
                clickCount3.stage.stageN = 2;
            }
        }
        if (clickCount3.stage.stageN == 2)
        {
            //第二阶段，出现提示符，出现一页文本，提示符会浮动状态变化，2秒后消失，在2-1秒内能按空格到第三阶段
            pass.value = 150;
            timer -= Time.deltaTime;

            // timer starts at 2 and loses elapsed seconds, so at 0.5 s in (timer 1.5) Space
            // counts, and at 1.2 s in (timer 0.8) it does not.
            if (timer >= 1 && timer <= 2)
            {
                if (Input.GetKeyDown(KeyCode.Space))
                {
                    ani.SetBool("correct", true);
                    clickCount3.stage.stageN = 3;
                }
            }
            // The reset empties the slider and restores timer to 2, so the next attempt gets the
            // full window.
            if (timer <= 0)
            {
                clickCount3.stage.stageN = 1;
                GameObject.Find("QTE").GetComponent<Image>().enabled = false;
                GameObject.Find("QTE外圈").GetComponent<Image>().enabled = false;
                GameObject.Find("言弹图").GetComponent<Image>().enabled = false;
                GameObject.Find("QTE").GetComponent<Animator>().enabled = false;
                GameObject.Find("言弹").GetComponent<Text>().enabled = false;
                silder.value = 0f;
                timer = 2;
            }
        }
        if (clickCount3.stage.stageN == 3)
        {
            //第三阶段，主角听到回响：你在做什么，并开始想回去，文字裂开，4秒后消失
            GameObject.Find("QTE").GetComponent<Image>().enabled = false;
            GameObject.Find("QTE外圈").GetComponent<Image>().enabled = false;
            GameObject.Find("背景音乐").GetComponent<AudioSource>().enabled = false;
            GameObject.Find("文字碎裂").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("文字碎裂").GetComponent<Animator>().enabled = true;
            // After timer2 goes negative, the early return stops the countdown, so this branch
            // repeats every frame with pass.value held at 1000.
            if (timer2 < 0)
            {
                GameObject.Find("言弹图").GetComponent<Image>().enabled = false;
                GameObject.Find("QTE").GetComponent<Animator>().enabled = false;
                GameObject.Find("言弹").GetComponent<Text>().enabled = false;
                GameObject.Find("QTE音效").GetComponent<AudioSource>().enabled = true;
                pass.value = 1000;
                return;
            }
            timer2 -= Time.deltaTime;
        }

    }

}
