/// <summary>
/// The returning player's short-term attendance popup.
/// </summary>
public class ShortTermDormantAttendancePopupGUI : ShortTermAttendaceCheckPopupGUI
{
}
