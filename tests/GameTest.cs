using System;
using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine with empty preferences in memory, and ends
/// with no script callback having thrown.</summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Engine.Reset();
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9/");
    }

    public virtual void Dispose()
    {
        Assert.Empty(Engine.Exceptions);
    }

    protected static GameObject Make(string name, params Type[] components)
    {
        var go = new GameObject(name);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>A SoundManager whose lists hold a clip of that many seconds for each name.</summary>
    protected static SoundManager MakeSounds(float seconds, params string[] names)
    {
        SoundManager sounds = null;
        Engine.Build(() =>
        {
            sounds = Make("SoundManager", typeof(SoundManager)).GetComponent<SoundManager>();
            var bgm = names.Select(n => new BGM()).ToArray();
            var se = names.Select(n => new SE()).ToArray();
            for (int i = 0; i < names.Length; i++)
            {
                AudioClip clip = AudioClip.Create(names[i], (int)(seconds * 44100), 1, 44100, false);
                Engine.SetField(bgm[i], "clip", clip);
                Engine.SetField(se[i], "clip", clip);
            }
            Engine.SetField(sounds, "bgm_list", bgm);
            Engine.SetField(sounds, "se_list", se);
        });
        return sounds;
    }

    protected static bool Logged(string line) { return Engine.Lines.Contains(line); }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected static string SpriteOf(string name) { return Find(name).GetComponent<tk2dBaseSprite>().GetCurrentSpriteDef().name; }

    /// <summary>Starts the player at a stage and waits for its fade-in to end.</summary>
    protected static void PlayStage(int n)
    {
        Player.Start("st" + n);
        Engine.Run(4);
    }

    protected static void Taps(params string[] names)
    {
        foreach (string name in names) Assert.True(Player.Tap(name), "no " + name + " on screen");
    }

    protected static void Press(string name, int times)
    {
        for (int i = 0; i < times; i++) Taps(name);
    }

    /// <summary>Turns each digit of the open keypad (ten values from first) the short way to the code, then OK.</summary>
    protected static void EnterCode(int first, params int[] code)
    {
        for (int i = 0; i < code.Length; i++)
        {
            int up = (code[i] - first + 10) % 10;
            Press((up <= 5 ? "UpBtn" : "DownBtn") + (i + 1), Math.Min(up, 10 - up));
        }
        Taps("OkBtn");
    }

    /// <summary>In the door room, taps the door, waits for it to open, taps ClearObj and checks the save.</summary>
    protected static void OpenTheDoorAndClear(int stage)
    {
        Taps("Door");
        Assert.Equal("5_door_open", SpriteOf("Door"));
        Engine.Run(1);
        Taps("ClearObj");
        Assert.Equal(stage, PlayerPrefs.GetInt("StageNo" + stage));
    }
}
