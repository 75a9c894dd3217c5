/// <summary>
/// Ten events numbered 0 to 9; StartRepeat, value 0, is the default.
/// </summary>
public enum RepeatPlayEvent
{
	StartRepeat,
	StopRepeat,
	NextStep,
	ChangeRepeatCount,
	ShowBackground,
	EnableControlButton,
	DisableControlButton,
	BackButtonOnRepeat,
	RegisterBackButtonToTheTop,
	ChangeAutoSelectMercenary
}
