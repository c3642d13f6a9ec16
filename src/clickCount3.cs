using UnityEngine;

public class clickCount3 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public static class click
    {
        public static int number;
    }

    public static class stage
    {
        public static int stageN;
    }

    // Update is called once per frame
    void Update()
    {
        // Clicks are counted only while ani3.play.s is true; clicks at other times are dropped.
        if (ani3.play.s)
        {
            if (Input.GetMouseButtonDown(0))
        {
            click.number++;
        }
        }
        
    }
}
