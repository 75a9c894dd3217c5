/// <summary>
/// The kind of dialog window a DialogBaseGUI is.
/// </summary>
public enum DialogueGUI
{
}

/// <summary>
/// One line of a dialog, as DialogBaseGUI.ShowTextAsContentData shows it.
/// </summary>
public class DialogContentData
{
}
