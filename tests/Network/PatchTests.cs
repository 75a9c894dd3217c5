/*
 * Drives the start-up patch against a Launcher and HWChecker whose download size, Wi-Fi state,
 * free space and next failure each test sets. StartGame copies the shipped replies and string
 * tables, so labels read as real English text. It then creates GameApp without waiting for the
 * title. Shows polls the screen description for a given text.
 */
using System.IO;
using NPatch;
using Xunit;

public class PatchTests : NetworkTest
{
    /// <summary>The game as Main starts it, against the replies the server stand-in ships.</summary>
    void StartGame()
    {
        foreach (var file in Directory.GetFiles(GameServer.Server.DefaultRepliesFolder))
            File.Copy(file, Path.Combine(replies, Path.GetFileName(file)), true);
        CopyShipped("Resources/StringTable");
        CopyShipped("Resources/StringTableDefine");
        new UnityEngine.GameObject("GameApp").AddComponent<GameApp>();
    }

    static bool Shows(string text)
    {
        return RunUntil(() => Touchscreen.Describe().Contains(text));
    }

    [Fact]
    public void AfterEnterToyAndTheCountryThePatchShowsItsProgressAndTheTitleOpens()
    {
        // 3 MB to download, given in bytes.
        Launcher.Instance.downloadSize = 3 * 1048576;
        StartGame();

        Assert.True(Shows("label: Install"));
        Assert.Contains("label: Checking data.. 100%", Touchscreen.Describe());
        Assert.Equal(NetworkManager.EnterToyStatus.Passed, GameConfig.instance.statusForEnterToy);
        Assert.False(GUIManager.instance.IsOpen(WindowType.Title));

        // The title is expected only after the patch finishes, and the patch window is closed by
        // then.
        Assert.True(RunUntil(() => GUIManager.instance.IsOpen(WindowType.Title)));
        Assert.False(GUIManager.instance.IsOpen(WindowType.Patch));
    }

    [Fact]
    public void OffWifiThePatchAsksFirstAndAFailureOffersARetryOrAWipeAndRetry()
    {
        HWChecker.Instance.IsWifiConnection = false;
        // The launcher fails with this level while it stays set.
        Launcher.Instance.failWith = ERRORLEVEL.FILE_DOWNLOAD_ERROR;
        StartGame();

        Assert.True(Shows("label: You are not on Wi-Fi."));
        Type("OK");
        Assert.True(Shows("label: A file could not be downloaded. Try again?"));
        Assert.Contains("button: Cancel", Touchscreen.Describe());

        // OK retries, and the next attempt fails with a local data error instead.
        Launcher.Instance.failWith = ERRORLEVEL.LOCAL_DATA_ERROR;
        Type("OK");
        Assert.True(Shows("label: The game's data on this device is damaged."));

        // A Resources folder holding a patch log is planted. After the final retry the folder is
        // expected to be removed, with the log kept as one NPatchLog-*.txt file in savePath.
        Directory.CreateDirectory(Path.Combine(savePath, "Resources"));
        File.WriteAllText(Path.Combine(savePath, "Resources", "NPatchLog.txt"), "log");
        Launcher.Instance.failWith = ERRORLEVEL.NO_ERROR;
        Type("OK");
        Assert.True(RunUntil(() => GUIManager.instance.IsOpen(WindowType.Title)));
        Assert.False(Directory.Exists(Path.Combine(savePath, "Resources")));
        Assert.Single(Directory.GetFiles(savePath, "NPatchLog-*.txt"));
    }

    [Fact]
    public void ShortOfSpaceThePatchTellsTheMissingMegabytesAndChecksAgainOnceAnswered()
    {
        HWChecker.Instance.FreeSpaceAsMegaByte = 120;
        // 300.5 MB against 120 MB free leaves 180.5 MB missing, which is shown as 180.
        Launcher.Instance.downloadSize = 300 * 1048576 + 524288;
        StartGame();

        Assert.True(Shows("label: Not enough free space: 180 MB more is needed."));
        // Enough space now, so answering the message checks again and the patch goes on to the
        // title.
        HWChecker.Instance.FreeSpaceAsMegaByte = 300;
        Type("OK");
        Assert.True(RunUntil(() => GUIManager.instance.IsOpen(WindowType.Title)));
    }
}
