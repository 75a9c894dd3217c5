/*
 * Routes the close button and the back key to one handler. Awake and OnDestroy add and remove the
 * click listener, OpenWindow pushes the handler onto InputController's popup stack, and
 * CloseWindow removes it.
 */
using UnityEngine;

/// <summary>
/// A window its close button (uiCloseButton, where it has one) or the back key closes.
/// </summary>
public class PopupGUI : WindowGUI
{
	[SerializeField] private UIButton uiCloseButton;

	protected override void Awake()
	{
		if (uiCloseButton != null)
			UIEventListener.Get(uiCloseButton.gameObject).onClick += OnCloseButtonPressed;
	}

	protected override void OnDestroy()
	{
		if (uiCloseButton != null)
			UIEventListener.Get(uiCloseButton.gameObject).onClick -= OnCloseButtonPressed;
	}

	public override bool OpenWindow()
	{
		if (!base.OpenWindow())
			return false;
		// Pushed only after the base open succeeds, so a failed open leaves no back-key handler
		// behind.
		InputController.instance.PushPopup(OnCloseButtonPressed, false);
		return true;
	}

	public override bool CloseWindow()
	{
		// The null check lets the window close when no InputController instance exists.
		if (InputController.instance != null)
			InputController.instance.RemoveAtPopupAction(OnCloseButtonPressed);
		return base.CloseWindow();
	}

	private void OnCloseButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		CloseWindow();
	}
}
