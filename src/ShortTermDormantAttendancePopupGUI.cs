/// <summary>
/// The returning player's short-term attendance popup, opened when its list came; it shows what the
/// short-term attendance popup shows, and its close button or the back key closes it.
/// </summary>
public class ShortTermDormantAttendancePopupGUI : ShortTermAttendaceCheckPopupGUI
{
}
