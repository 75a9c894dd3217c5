/// <summary>
/// The look of a two-state button (SpriteOnOff, MenuButton): On and Off, or None when it shows neither
/// (a third look, such as a finished or maxed-out state).
/// </summary>
public enum ButtonState
{
	None,
	On,
	Off,
}
