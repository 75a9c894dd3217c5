/// <summary>
/// The colour a debug log line is shown in (DebugUI.Log).
/// </summary>
public enum DebugColor
{
}
