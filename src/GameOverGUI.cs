/// <summary>
/// The end of a fight, win or lose. The result reply may come before or after the window is ready for
/// it: while the window waits for it (isExpectRefreshPacket), the reply's handler applies it at once;
/// otherwise the reply is kept until the window applies it.
/// </summary>
public class GameOverGUI : WindowGUI
{
	public bool isExpectRefreshPacket = false;
}
