using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

/// <summary>
/// A game test with the game server stand-in on a free loopback port, its replies in a folder of the test's,
/// and the game's NetworkManager pointed at it.
/// </summary>
public abstract class NetworkTest : UITest
{
    protected readonly GameServer.Server server;
    protected readonly string replies;

    protected NetworkTest()
    {
        replies = Path.Combine(Path.GetDirectoryName(dataPath), "replies");
        Directory.CreateDirectory(replies);
        server = new GameServer.Server(0, replies);
        NetworkDefine.urlGameServer = server.Url + "game";
        NetworkDefine.urlShopServer = server.Url + "shop";
        NetworkDefine.urlExceptionServer = server.Url + "exception";
        NetworkDefine.urlChatServer = server.Url + "chat";
        NetworkDefine.PacketTimeOutSecond = 600f;
    }

    /// <summary>The reply the server gives to a command.</summary>
    protected void Reply(string cmd, string json)
    {
        File.WriteAllText(Path.Combine(replies, cmd + ".json"), json);
    }

    /// <summary>The game as the title scene holds it: the root object, the interface and the network.</summary>
    protected NetworkManager StartNetwork()
    {
        new GameObject("GameApp").AddComponent<GameApp>();
        StartGUI();
        return new GameObject("NetworkManager").AddComponent<NetworkManager>();
    }

    /// <summary>Runs frames, a little apart in real time so that replies can come, until the condition holds.</summary>
    protected static bool RunUntil(Func<bool> condition, double seconds = 10)
    {
        var clock = Stopwatch.StartNew();
        while (clock.Elapsed.TotalSeconds < seconds)
        {
            if (condition()) return true;
            UnityEngine.Player.Frame();
            Thread.Sleep(1);
        }
        return condition();
    }

    public override void Dispose()
    {
        if (NetworkManager.instance != null) NetworkManager.instance.ChattingLogout();
        server.Dispose();
        base.Dispose();
    }
}
