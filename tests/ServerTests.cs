/*
 * Tests the game against a separate ScoreServer process, started for each test on a free loopback
 * port. After NewGame, the game's ServerUrl is pointed at that server. The tests seed and read the
 * server with plain GET requests, and its --ad argument is "show" or "hide". Each test kills the
 * process in finally. The last test also restores ShowADTime and the private ShowADBtn flag,
 * because both are static and would leak into later tests.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ServerTests
{
    const string News = "Canvas/UI/mainUI/tips/news";
    const string Tip = "Canvas/UI/mainUI/tips/tip";
    const string Award = "Canvas/UI/mainUI/btn_award";
    static readonly HttpClient client = new HttpClient();

    /// <summary>Starts the score server stand-in on a free port and waits for its first line.</summary>
    static Process StartServer(string ad, out string url)
    {
        // Port 0 makes the OS pick a free port. The listener is stopped so the server can bind
        // that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var server = Process.Start(new ProcessStartInfo("dotnet", "ScoreServer.dll --port " + port + " --ad " + ad)
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardOutput = true,
        });
        // Reading the first line blocks until the server prints it, so no request goes out before
        // it listens.
        Assert.StartsWith("score server listening", server.StandardOutput.ReadLine());
        url = "http://127.0.0.1:" + port;
        return server;
    }

    static string Get(string url)
    {
        // .Result blocks on the request, so the tests stay synchronous.
        return client.GetStringAsync(url).Result;
    }

    [Fact]
    public void FinishedPlayersShowInTheNewsLineAtTheNextMinuteThenTheTipComesBack()
    {
        string url;
        Process server = StartServer("show", out url);
        try
        {
            // Ten uploads from dev0 to dev9 make the count of 10 that the news line shows.
            for (int i = 0; i < 10; i++)
            {
                Get(url + "/testdb/dev" + i + "/0/0/0/20");
            }
            Play.NewGame();
            GameDefine.ServerUrl = url;
            // Starting at day 6, tick 1, the news is still hidden after 50 s. It shows after 12
            // more seconds, replacing the tip, and the tip is back 16 s later.
            GameData.World.Time = new[] { 6, 1 };
            Play.Live(50);
            Assert.False(Play.Active(News));
            Play.Live(12);
            Assert.Equal("目前已有10家医院（玩家）渡过疫情，请继续加油！", Play.Text(News));
            Assert.True(Play.Active(News));
            Assert.False(Play.Active(Tip));
            Play.Live(16);
            Assert.True(Play.Active(Tip));
            Assert.False(Play.Active(News));
        }
        finally
        {
            server.Kill();
        }
    }

    [Fact]
    public void TheFinishingDayIsUploadedOnceNoPatientIsLeftOnTheLastDay()
    {
        string url;
        Process server = StartServer("show", out url);
        try
        {
            Play.NewGame();
            GameDefine.ServerUrl = url;
            GameData.World.Time = new[] { GameDefine.Bingren.Length, 1 };
            GameData.Player.YisiNum = 0;
            // On the last day (Bingren.Length), one confirmed patient keeps AllDone at 0, and the
            // server count stays 0.
            GameData.Player.QuezhenNum = 1;
            Play.Run(1);
            Assert.Equal(0, GameData.Player.AllDone);
            Assert.Equal("0", Get(url + "/getdata"));

            // With no patient left, the next second sets AllDone, records the day, and raises the
            // server count to 1.
            GameData.Player.QuezhenNum = 0;
            Play.Run(1);
            Assert.Equal(1, GameData.Player.AllDone);
            Assert.Equal(GameDefine.Bingren.Length, PlayerPrefs.GetInt("record_normaltime"));
            Assert.Equal("1", Get(url + "/getdata"));
        }
        finally
        {
            server.Kill();
        }
    }

    [Fact]
    public void BeforeTheAdDateAServerSayingHideHidesTheAwardButtonFromItsDay()
    {
        int[] adTime = GameDefine.ShowADTime;
        // The ad date moves to next year, so it still lies ahead.
        GameDefine.ShowADTime = new[] { DateTime.Now.Year + 1, 1, 1 };
        string url;
        Process server = StartServer("hide", out url);
        try
        {
            Play.NewGame();
            GameDefine.ServerUrl = url;
            Play.Live(1);
            // The award button stays hidden before showAwardShareBtnTime, shows on that day, and
            // is hidden again once 61 s pass with the server saying hide.
            Assert.False(Play.Active(Award));
            GameData.World.Time = new[] { GameDefine.showAwardShareBtnTime, 1 };
            Play.Live(1);
            Assert.True(Play.Active(Award));
            Play.Live(61);
            Assert.False(Play.Active(Award));
        }
        finally
        {
            server.Kill();
            GameDefine.ShowADTime = adTime;
            // ShowADBtn is a private static, set back to true by reflection so that later tests
            // start with it on.
            typeof(GameLogic).GetField("ShowADBtn", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        }
    }
}
