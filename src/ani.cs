using UnityEngine;

/// <summary>
/// The level's opening, which the player clicks through: clickCount counts clicks while it plays,
/// and once they are in, the opening ends and stage 1 begins.
/// </summary>
public class ani : MonoBehaviour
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
        if (play.s && clickCount.click.number >= clicks)
        {
            play.s = false;
            clickCount.stage.stageN = 1;
        }
    }
}
