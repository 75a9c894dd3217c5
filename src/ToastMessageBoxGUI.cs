using System.Collections;
using UnityEngine;

/// <summary>
/// The toast: a line of text that shows for a while and closes by itself. A new text replaces the shown
/// one and shows for the full time again.
/// </summary>
public class ToastMessageBoxGUI : WindowGUI
{
	[SerializeField] private UILabel uiMessage;
	/// <summary>Seconds a text stays.</summary>
	[SerializeField] private float showSeconds = 3f;

	public bool OpenWindow(string text)
	{
		uiMessage.text = text ?? string.Empty;
		bool opened = OpenWindow();
		StopCoroutine("CloseLater");
		StartCoroutine("CloseLater");
		return opened;
	}

	private IEnumerator CloseLater()
	{
		yield return new WaitForSecondsRealtime(showSeconds);
		CloseWindow();
	}
}
