/*
 * Checks each level's play through the scene host: every test builds a fresh scene, feeds it
 * frames of typed words, and compares stage, clicks, bar, meter, pass and which parts are enabled.
 * The helpers chain: opened clicks through the opening into stage 1, and fill taps space until the
 * meter fills and stage 2 begins. Scene's constructor resets the scripts' public static fields and
 * the engine's object list, so with tests run one at a time no state carries over.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share static state, so the tests run one at a time, each on a freshly loaded scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class levels
{
    /// <summary>
    /// The six slider parts that scene creates enabled; they go off together when the prompt shows
    /// and come back after a miss.
    /// </summary>
    static readonly string[] bars = { "BackgroundM", "FillM", "HandleM", "BackgroundP", "FillP", "HandleP" };

    /// <summary>
    /// A missing object name or component throws NullReferenceException rather than reading as
    /// false.
    /// </summary>
    static bool on<T>(string name) where T : Behaviour => GameObject.Find(name).GetComponent<T>().enabled;

    static void frames(scene level, int count)
    {
        for (int i = 0; i < count; i++)
            level.frame("");
    }

    // The opening clicked through: stage 1.
    static scene opened(int number)
    {
        var level = new scene(number);
        // Three click frames are enough because ani's clicks defaults to 3, and its Update runs
        // after clickCount's in the same frame, since both sit on the last-created object in that
        // order.
        for (int i = 0; i < 3; i++)
            level.frame("click");
        return level;
    }

    // Space taps that keep the bar inside 30-50 until the meter is full and the prompt shows.
    static scene fill(scene level)
    {
        // Space only below 35 lets the bar climb into the band and then drift down; the 3000-frame
        // cap (50 s) turns a stuck level into a failed assert instead of a hang.
        for (int i = 0; i < 3000 && level.stageN == 1; i++)
            level.frame(level.bar.value < 35 ? "space" : "");
        return level;
    }

    [Theory, InlineData(1), InlineData(2), InlineData(3)]
    public void opening_counts_clicks_until_stage_1_starts(int number)
    {
        var level = new scene(number);
        level.frame("click");
        level.frame("");
        level.frame("click");
        // Frames without a click leave the count unchanged.
        Assert.Equal((0, 2), (level.stageN, level.clicks));
        level.frame("click");
        level.frame("click");
        // Four clicks leave clicks at 3, so a click past the opening's three is not counted.
        Assert.Equal((1, 3), (level.stageN, level.clicks));
    }

    [Theory, InlineData(1), InlineData(2), InlineData(3)]
    public void bar_inside_30_to_50_fills_the_meter(int number)
    {
        var level = opened(number);
        for (int i = 0; i < 9; i++)
            level.frame("space");
        // Each tap adds 3 to the bar, so nine taps give 27, and the meter does not grow below 30.
        Assert.Equal((27f, 0f), (level.bar.value, level.meter.value));
        level.frame("space");
        Assert.Equal(0.07f, level.meter.value, 0.0001f);
        level.frame("");
        // One idle frame lowers the bar by 0.03 and the meter from 0.07 to 0.02.
        Assert.Equal(29.97f, level.bar.value, 0.0001f);
        Assert.Equal(0.02f, level.meter.value, 0.0001f);
        // At 47, one tap gives 50, still inside, and the meter rises by 0.07; the next gives 53,
        // and it falls by 0.05.
        level.bar.value = 47;
        level.frame("space");
        Assert.Equal(0.09f, level.meter.value, 0.0001f);
        level.frame("space");
        Assert.Equal(0.04f, level.meter.value, 0.0001f);
    }

    [Theory, InlineData(1), InlineData(2), InlineData(3)]
    public void full_meter_hides_the_bars_and_shows_the_prompt(int number)
    {
        var level = fill(opened(number));
        Assert.Equal((2, 100f), (level.stageN, level.meter.value));
        Assert.All(bars, name => Assert.False(on<Image>(name)));
        Assert.True(on<Image>("QTE") && on<Animator>("QTE") && on<Image>("QTE外圈") && on<Image>("言弹图") && on<Text>("言弹"));
        // Only level 1 calls Play("qte"); the others leave played null.
        Assert.Equal(number == 1 ? "qte" : null, level.qte.played);
    }

    [Theory, InlineData(1), InlineData(2), InlineData(3)]
    public void space_early_in_the_prompt_hits(int number)
    {
        var level = fill(opened(number));
        level.frame("space");
        Assert.Equal(3, level.stageN);
        Assert.True(level.qte.bools["correct"]);
    }

    [Theory, InlineData(1), InlineData(2), InlineData(3)]
    public void missed_prompt_goes_back_to_stage_1_and_rearms(int number)
    {
        var level = fill(opened(number));
        int shown = 1;
        // A space at frame 70 of the prompt does not hit, and the prompt lasts about two seconds,
        // 119 to 121 frames at 60 per second.
        for (; level.stageN == 2 && shown < 200; shown++)
            level.frame(shown == 70 ? "space" : "");
        Assert.InRange(shown, 119, 121);
        Assert.Equal((1, 0f), (level.stageN, level.meter.value));
        Assert.False(on<Image>("QTE") || on<Image>("QTE外圈") || on<Image>("言弹图") || on<Text>("言弹"));
        // The bars come back one frame after the prompt goes off.
        level.frame("");
        Assert.All(bars, name => Assert.True(on<Image>(name)));
        fill(level).frame("space");
        Assert.Equal(3, level.stageN);
    }

    [Theory, InlineData(1), InlineData(2), InlineData(3)]
    public void hit_shatters_the_text_and_passes_4_seconds_later(int number)
    {
        var level = fill(opened(number));
        level.frame("space");
        Assert.False(on<AudioSource>("背景音乐"));
        Assert.True(on<SpriteRenderer>("文字碎裂") && on<Animator>("文字碎裂"));
        // The hit frame plus 235 idle ones is 236 frames, under the 240 that make 4 s; ten more
        // cross it.
        frames(level, 235);
        Assert.NotEqual(1000f, level.pass);
        Assert.True(on<Image>("言弹图"));
        frames(level, 10);
        Assert.Equal(1000f, level.pass);
        Assert.False(on<Image>("言弹图") || on<Text>("言弹"));
        Assert.True(on<AudioSource>("QTE音效"));
    }

    [Theory, InlineData(2), InlineData(3)]
    public void levels_2_and_3_publish_the_meter_then_150(int number)
    {
        var level = opened(number);
        for (int i = 0; i < 12; i++)
            level.frame("space");
        float before = level.meter.value;
        level.frame("");
        // Pass takes the meter's value from one frame earlier.
        Assert.Equal(before, level.pass);
        Assert.NotEqual(0f, before);
        fill(level);
        level.frame("");
        Assert.Equal((2, 150f), (level.stageN, level.pass));
    }

    [Theory, InlineData("esc"), InlineData("quit")]
    public void escape_or_the_quit_button_quits(string input)
    {
        var level = new scene(1);
        level.frame("click space");
        Assert.False(Application.quitCalled);
        level.frame(input);
        Assert.True(Application.quitCalled);
    }
}
