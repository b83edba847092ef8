using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example's scenes and commands, on a fresh PlayerPrefs file.
/// </summary>
public static class Play
{
    public static readonly List<string> Output = new List<string>();
    static bool registered;

    /// <summary>A first launch on a new device: scene 0 with empty prefs.</summary>
    public static void Launch(int seed = 1)
    {
        if (!registered)
        {
            Scenes.Register();
            Host.Output = Output.Add;
            registered = true;
        }
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "hospital-test-" + System.Guid.NewGuid() + ".json");
        Relaunch(seed);
    }

    /// <summary>The app started again on the same prefs: statics as a new process has them.</summary>
    public static void Relaunch(int seed = 1)
    {
        GameDefine.ServerUrl = "http://127.0.0.1:9";
        GameLogic.TimeGo = false;
        GameLogic.OpenUICount = 0;
        PlayerPrefs.FilePath = PlayerPrefs.FilePath;// read again from the file
        UnityEngine.Random.InitState(seed);
        Output.Clear();
        Host.LoadScene(0);
    }

    /// <summary>From a first launch to a new game in the slot, with the intro closed.</summary>
    public static void NewGame(int slot = 0, int seed = 1)
    {
        Launch(seed);
        Run(3);
        Do("press Game Menu GameStart " + slot);
        Run(3);
        Do("press Game UI_Start CloseWindow");
        Do("press Game GameLogic CloseWindow_ChangeName");
    }

    public static void Do(string command)
    {
        Commands.Run(command);
        Assert.DoesNotContain(Output, l => l.StartsWith("error:"));
    }

    public static void Run(float seconds)
    {
        Do("run " + seconds);
    }

    /// <summary>Game time that goes on: each second, any open tips are closed one by one.</summary>
    public static void Live(float seconds)
    {
        for (int i = 0; i < seconds; i++)
        {
            Run(1);
            Transform tips = Commands.Find("Canvas/UI/tip");
            while (tips.childCount > 0)
            {
                Get<SystemTip>().CloseTip(tips.GetChild(0).gameObject);
                Host.Step(Commands.FrameTime);
            }
        }
    }

    public static string Text(string path)
    {
        return Commands.Find(path).GetComponent<Text>().text;
    }

    public static bool Active(string path)
    {
        return Commands.Find(path).gameObject.activeInHierarchy;
    }

    public static T Get<T>(string path = "Game")
    {
        return Commands.Find(path).GetComponent<T>();
    }

    /// <summary>The texts of the messages (SystemMsg) and tips (SystemTip) now on screen.</summary>
    public static List<string> Messages()
    {
        var texts = new List<string>();
        foreach (string path in new[] { "Canvas/UI/msg", "Canvas/UI/tip" })
        {
            foreach (Text text in Commands.Find(path).Cast<Transform>().SelectMany(t => new[] { t.Find("msg"), t.Find("img_back/img_txtback/txt_tip") }).Where(t => t != null).Select(t => t.GetComponent<Text>()))
            {
                texts.Add(text.text);
            }
        }
        return texts;
    }
}
