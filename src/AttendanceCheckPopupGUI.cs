/// <summary>
/// The attendance popup, opened when the attendance list came (AttendanceDataManager holds it); the
/// close button or the back key closes it.
/// </summary>
public class AttendanceCheckPopupGUI : PopupGUI
{
}
