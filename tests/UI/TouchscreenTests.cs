using System.IO;
using Xunit;

public class TouchscreenTests : UITest
{
    [Fact]
    public void ATypedLineTapsTheButtonOfThatNameAndQuestionMarkShowsTheScreen()
    {
        WriteData("Resources/GUI/Option.prefab.json",
            "{ \"components\": { \"WindowGUI\": {} }, \"children\": [ { \"name\": \"Close\", \"components\": { \"UIButton\": { \"onClick\": [ { \"target\": \"\", \"methodName\": \"CloseWindow\" } ] } } } ] }");
        var gui = StartGUI();
        gui.OpenWindow(WindowType.Option);
        var printed = new StringWriter();
        Touchscreen.output = printed;
        try
        {
            Type("?");
            Type("Back to lobby");
            Type("Close");
        }
        finally { Touchscreen.output = System.Console.Out; }

        Assert.Contains("[Option]\n  button: Close", printed.ToString().Replace("\r", ""));
        Assert.Contains("No active button \"Back to lobby\"", printed.ToString());
        Assert.False(gui.IsOpen(WindowType.Option));
    }
}
