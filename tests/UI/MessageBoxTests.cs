/*
 * Checks that queued message boxes open one at a time and that each button or the back key reports
 * its answer to the box's handler.
 */
using UnityEngine;
using System.Collections.Generic;
using Xunit;

public class MessageBoxTests : UITest
{
    [Fact]
    public void BoxesShowOneAtATimeAndTheirButtonsAnswerTheHandlers()
    {
        StartGUI();
        var answers = new List<MessageBoxResultType>();
        var first = new MessageBoxData { messageText = "Mail has expired." };
        first.OnResultHandler += r => answers.Add(r.resultType);
        var second = new MessageBoxData();
        second.SetMessageBoxData("Log out?", r => answers.Add(r.resultType), MessageBoxShowType.OK_CANCEL, null, null);
        MessageBoxManager.instance.RequestOpen(ref first);
        // The second box waits until the first is answered.
        MessageBoxManager.instance.RequestOpen(ref second);

        var screen = Touchscreen.Describe();
        Assert.Contains("label: Mail has expired.", screen);
        Assert.Contains("button: OK", screen);
        Assert.DoesNotContain("Log out?", screen);

        // OK answers only the first box, which lets the OK_CANCEL box appear.
        Type("OK");
        Assert.Equal(new[] { MessageBoxResultType.OK }, answers);
        Assert.Contains("button: Cancel", Touchscreen.Describe());

        // The back key answers Cancel, seen in the handler after one more frame.
        Type("!back");
        UnityEngine.Player.Frame();
        Assert.Equal(new[] { MessageBoxResultType.OK, MessageBoxResultType.Cancel }, answers);
    }
}
