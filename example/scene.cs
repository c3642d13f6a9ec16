using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A level's scene as its scene file would hold it, loaded afresh, and played one frame of typed
/// input at a time: the host's part, which Unity does for the game.
/// </summary>
public class scene
{
    public const float frameTime = 1f / 60f;
    public readonly Slider bar, meter;
    public readonly Animator qte;
    public readonly exit exit;
    // Every Image, Text, AudioSource, SpriteRenderer and Animator in the scene
    public readonly List<Behaviour> shown = new List<Behaviour>();
    readonly Type clickCount, catching_bar;

    public scene(int level)
    {
        string n = level == 1 ? "" : level.ToString();
        Assembly scripts = typeof(exit).Assembly;
        // The scripts' static values start over, as when Unity enters play mode.
        foreach (Type type in scripts.GetTypes())
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public))
                field.SetValue(null, Activator.CreateInstance(field.FieldType));
        Engine.Reset();

        foreach (string name in new[] { "BackgroundM", "FillM", "HandleM", "BackgroundP", "FillP", "HandleP" })
            add<Image>(new GameObject(name), true);
        var prompt = new GameObject("QTE");
        add<Image>(prompt, false);
        qte = add<Animator>(prompt, false);
        add<Image>(new GameObject("QTE外圈"), false);
        add<Image>(new GameObject("言弹图"), false);
        add<Text>(new GameObject("言弹"), false);
        add<AudioSource>(new GameObject("背景音乐"), true);
        add<AudioSource>(new GameObject("QTE音效"), false);
        var shatter = new GameObject("文字碎裂");
        add<SpriteRenderer>(shatter, false);
        add<Animator>(shatter, false);

        clickCount = scripts.GetType("clickCount" + n);
        catching_bar = scripts.GetType("catching_bar" + n);
        bar = slider("ProgressBar", scripts.GetType("progress_bar" + n));
        meter = slider("CatchingBar", catching_bar);
        catching_bar.GetField("ani").SetValue(meter.GetComponent<MonoBehaviour>(), qte);
        var game = new GameObject("Game");
        game.AddComponent(clickCount);
        game.AddComponent(scripts.GetType("ani" + n));
        exit = game.AddComponent<exit>();
    }

    public int stageN => (int)value(clickCount, "stage", "stageN");
    public int clicks => (int)value(clickCount, "click", "number");
    public float pass => Convert.ToSingle(value(catching_bar, "pass", "value"));

    /// <summary>One frame of input: the words click, space, esc and quit (the Quit button).</summary>
    public void frame(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Contains("quit"))
            exit.Quit();
        var keys = new List<KeyCode>();
        if (words.Contains("space"))
            keys.Add(KeyCode.Space);
        if (words.Contains("esc"))
            keys.Add(KeyCode.Escape);
        Engine.Frame(frameTime, words.Contains("click"), keys.ToArray());
    }

    T add<T>(GameObject owner, bool on) where T : Behaviour
    {
        T part = owner.AddComponent<T>();
        part.enabled = on;
        shown.Add(part);
        return part;
    }

    static Slider slider(string name, Type script)
    {
        var owner = new GameObject(name);
        var slider = owner.AddComponent<Slider>();
        slider.maxValue = 100;
        owner.AddComponent(script);
        return slider;
    }

    static object value(Type script, string holder, string field) =>
        script.GetNestedType(holder).GetField(field).GetValue(null);
}
