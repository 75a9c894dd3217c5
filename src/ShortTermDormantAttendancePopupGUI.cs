/// <summary>
/// The returning player's short-term attendance popup, opened when its list came; the close
/// button or the back key closes it.
/// </summary>
public class ShortTermDormantAttendancePopupGUI : PopupGUI
{
}
