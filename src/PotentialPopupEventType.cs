/// <summary>
/// Seven popup events; None is 0 and therefore the default value.
/// </summary>
public enum PotentialPopupEventType
{
	None,
	ClosePopup,
	ResultGrade1Ready,
	ResultGrade10Ready,
	ResultGrade1Show,
	ResultGrade10Show,
	ShowReady
}
