using UnityEngine;

/// <summary>
/// The level's opening, which the player clicks through: clickCount3 counts clicks while it plays,
/// and once they are in, the opening ends and stage 1 begins.
/// </summary>
public class ani3 : MonoBehaviour
{
    public static class play
    {
        public static bool s;
    }

    // The clicks that the opening takes
    public int clicks = 3;

    // Start is called before the first frame update
    void Start()
    {
        play.s = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (play.s && clickCount3.click.number >= clicks)
        {
            play.s = false;
            clickCount3.stage.stageN = 1;
        }
    }
}
