using System;
using UnityEngine;

// The host: starts at scene 0 and plays the commands read from standard input.
GameDefine.ServerUrl = "http://127.0.0.1:8089";
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--server")
    {
        GameDefine.ServerUrl = args[i + 1];
    }
    else if (args[i] == "--prefs")
    {
        PlayerPrefs.FilePath = args[i + 1];
    }
    else if (args[i] == "--seed")
    {
        UnityEngine.Random.InitState(int.Parse(args[i + 1]));
    }
}
Scenes.Register();
Host.LoadScene(0);
string line;
while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
{
    Commands.Run(line);
}
if (!Host.QuitRequested)
{
    Host.Quit();
}
