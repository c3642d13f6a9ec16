/*
 * Holds the stage.stageN shared by catching_bar and progress_bar, and counts left clicks made
 * while ani.play.s is true into click.number.
 */
using UnityEngine;
using UnityEngine.UI;

public class clickCount : MonoBehaviour
{
    public static class click {
        public static int number;
    }
    public static class stage {
        public static int stageN;
    }
    void Start()
    {
        
    }
    void Update()
    {
        
        if (ani.play.s && Input.GetMouseButtonDown(0))
        {
            click.number = click.number + 1;
        }
    }
}
