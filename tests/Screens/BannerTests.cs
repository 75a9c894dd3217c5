/*
 * Checks that banners arrive from server replies and are shown one at a time. A private HTTP
 * listener serves the pictures and records each path that is asked for. Replies that come while a
 * banner is open wait their turn, and each Close shows the next. A banner whose picture fails to
 * load closes without being shown.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using IXMERO.Banner;
using Xunit;

public class BannerTests : NetworkTest
{
    readonly HttpListener pictures = new HttpListener();
    readonly ConcurrentQueue<string> asked = new ConcurrentQueue<string>();
    readonly string pictureUrl;

    // A picture server on another loopback port: .jpg paths are there, any other is not.
    public BannerTests()
    {
        // Port 0 lets the system pick a free port; stopping the probe frees it for the HTTP
        // listener.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        pictureUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        pictures.Prefixes.Add(pictureUrl);
        pictures.Start();
        Task.Run(async () =>
        {
            while (pictures.IsListening)
            {
                HttpListenerContext context;
                // Closing the listener makes the wait throw, which ends the loop.
                try { context = await pictures.GetContextAsync(); } catch { return; }
                asked.Enqueue(context.Request.Url.AbsolutePath);
                context.Response.StatusCode = context.Request.Url.AbsolutePath.EndsWith(".jpg") ? 200 : 404;
                context.Response.Close();
            }
        });
    }

    public override void Dispose()
    {
        // Closes the picture server before the base teardown so that the loop ends.
        pictures.Close();
        base.Dispose();
    }

    void ReplyBanner(string cmd, int id, string picture)
    {
        Reply(cmd, "{ \"banner\": { \"id\": " + id + ", \"url\": \"" + pictureUrl + picture + "\" } }");
    }

    static bool Showing()
    {
        // Open alone is not enough: a button under an object named Banner must also exist.
        return GUIManager.instance.IsOpen(WindowType.Banner) && Touchscreen.Buttons().Exists(b => b.transform.parent != null && b.transform.parent.name == "Banner");
    }

    [Fact]
    public void RepliedBannersShowOneAfterAnotherAsEachCloses()
    {
        var network = StartNetwork();
        bool npaClosed = false;
        network.ShowNPABanner(NPABannerGroupType.OnInit_Done, () => npaClosed = true);
        // The callback must run before ShowNPABanner returns.
        Assert.True(npaClosed);

        ReplyBanner("REQUEST_BANNER", 1, "first.jpg");
        IXMERO.Banner.BannerManager.Request(BannerType.Lobby);
        Assert.True(RunUntil(Showing));

        ReplyBanner("REQUEST_BANNER", 2, "gone.png");
        IXMERO.Banner.BannerManager.Request(BannerType.Lobby);
        ReplyBanner("REQUEST_DEFAULT_BANNER", 3, "second.jpg");
        IXMERO.Banner.BannerManager.Request(BannerType.Title, false);
        Assert.True(RunUntil(() => server.ReceivedPackets().Length == 3));
        // The Title request made with false goes out as REQUEST_DEFAULT_BANNER and is the third
        // packet.
        Assert.Equal("REQUEST_DEFAULT_BANNER", (string)server.ReceivedPackets()[2]["CMD"]);
        RunUntil(() => false, 0.5);   // the replies come and queue behind the banner shown
        Assert.Equal(new[] { "/first.jpg" }, asked.ToArray());

        // Closing the first shows the next; the one whose picture is missing closes itself.
        Type("Close");
        Assert.True(RunUntil(() => asked.Count == 3 && Showing()));
        Assert.Equal(new[] { "/first.jpg", "/gone.png", "/second.jpg" }, asked.ToArray());
        // Only one banner GUI exists at a time.
        Assert.Single(UnityEngine.Object.FindObjectsOfType<BannerGUI>());

        Type("Close");
        // A frame passes so that the close takes effect before the window and GUI are checked.
        UnityEngine.Player.Frame();
        Assert.False(GUIManager.instance.IsOpen(WindowType.Banner));
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<BannerGUI>());
    }
}
