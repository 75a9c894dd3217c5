/*
 * Drives one window through its life: a Create event builds it from the JSON prefab under the GUI
 * anchor, opening shows its label, and closing hides it while the same object stays registered.
 */
using UnityEngine;
using Xunit;

public class WindowTests : UITest
{
    [Fact]
    public void AWindowIsCreatedFromItsPrefabAndOpensWithItsWidgets()
    {
        WriteData("Resources/GUI/Mail.prefab.json",
            "{ \"components\": { \"WindowGUI\": {} }, \"children\": [ { \"name\": \"Title\", \"components\": { \"UILabel\": { \"mText\": \"Mailbox\" } } } ] }");
        var gui = StartGUI();
        Assert.Null(gui.GetWindow(WindowType.Mail));

        EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.Mail);
        var window = gui.GetWindow(WindowType.Mail);
        Assert.False(gui.IsOpen(WindowType.Mail));
        Assert.Same(gui.uiAnchor, window.transform.parent);

        gui.OpenWindow(WindowType.Mail);
        Assert.True(gui.IsOpen(WindowType.Mail));
        Assert.Equal("Mailbox", window.GetComponentInChildren<UILabel>().text);
        // Carriage returns are stripped so the expected "\n" matches whichever line ending
        // Describe emits.
        Assert.Contains("[Mail]\n  label: Mailbox", Touchscreen.Describe().Replace("\r", ""));

        gui.CloseWindow(WindowType.Mail);
        Assert.False(gui.IsOpen(WindowType.Mail));
        Assert.Same(window, gui.GetWindow(WindowType.Mail));
    }
}
