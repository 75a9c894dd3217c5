/*
 * Fills one window from a MessageBoxData and turns the player's press into a MessageBoxResult.
 * Show stores the request and sets which parts are visible. Every button and the back key end in
 * Answer, which clears the stored request before closing. Only then does it pass the answer to
 * MessageBoxManager.OnAnswered, so the manager can show the next queued box in this same window.
 */
using UnityEngine;

/// <summary>
/// The message box window: a title, the text, an input field for the INPUT kinds and the OK, Cancel and
/// Close buttons that its MessageBoxShowType shows. A button, or the back key (Cancel, else Close, else
/// OK), answers it: the box closes and MessageBoxManager hands the answer to the request's handlers.
/// </summary>
public class MessageBoxGUI : WindowGUI
{
	[SerializeField] private UILabel uiTitle;
	[SerializeField] private UILabel uiMessage;
	[SerializeField] private UIInput uiInput;
	[SerializeField] private UIButton uiOKButton;
	[SerializeField] private UIButton uiCancelButton;
	[SerializeField] private UIButton uiCloseButton;

	private MessageBoxData data;

	protected override void Awake()
	{
		UIEventListener.Get(uiOKButton.gameObject).onClick += OnOKButtonPressed;
		UIEventListener.Get(uiCancelButton.gameObject).onClick += OnCancelButtonPressed;
		UIEventListener.Get(uiCloseButton.gameObject).onClick += OnCloseButtonPressed;
	}

	protected override void OnEnable()
	{
		// The back-key handler is pushed each time the window is enabled and removed when it is
		// disabled, so it is registered only while the box is visible.
		InputController.instance.PushPopup(OnBackKeyPressed, false);
	}

	protected override void OnDisable()
	{
		// Removal is skipped when no InputController instance is left.
		if (InputController.instance != null)
			InputController.instance.RemoveAtPopupAction(OnBackKeyPressed);
	}

	public void Show(MessageBoxData request)
	{
		data = request;
		MessageBoxShowType type = request.messageBoxButtonType;

		uiTitle.text = request.titleMessage ?? string.Empty;
		uiTitle.gameObject.SetActive(!string.IsNullOrEmpty(request.titleMessage));
		uiMessage.text = request.messageText ?? string.Empty;

		// Only INPUT and INPUT_CANCEL show the field. It is emptied on every Show, so text typed
		// into an earlier box never carries into the new answer.
		bool hasInput = type == MessageBoxShowType.INPUT || type == MessageBoxShowType.INPUT_CANCEL;
		uiInput.value = string.Empty;
		uiInput.gameObject.SetActive(hasInput);

		uiOKButton.titleText = string.IsNullOrEmpty(request.OKButtonText) ? StringTableManager.GetString(UIText.OK) : request.OKButtonText;
		uiCancelButton.titleText = string.IsNullOrEmpty(request.cancelButtonText) ? StringTableManager.GetString(UIText.Cancel) : request.cancelButtonText;
		// Cancel is hidden for OK and INPUT and shown for every other type, while Close shows only
		// for OK_CANCEL_CLOSE. For example, INPUT_CANCEL shows OK, Cancel and the input field, but
		// no Close.
		uiCancelButton.gameObject.SetActive(type != MessageBoxShowType.OK && type != MessageBoxShowType.INPUT);
		uiCloseButton.gameObject.SetActive(type == MessageBoxShowType.OK_CANCEL_CLOSE);

		OpenWindow();
	}

	private void OnOKButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		Answer(MessageBoxResultType.OK);
	}

	private void OnCancelButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		Answer(MessageBoxResultType.Cancel);
	}

	private void OnCloseButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		Answer(MessageBoxResultType.Close);
	}

	private void OnBackKeyPressed(GameObject go)
	{
		// The choice follows the buttons that are visible, so with only OK shown the back key
		// answers OK.
		if (uiCancelButton.gameObject.activeSelf)
			OnCancelButtonPressed(go);
		else if (uiCloseButton.gameObject.activeSelf)
			OnCloseButtonPressed(go);
		else
			OnOKButtonPressed(go);
	}

	private void Answer(MessageBoxResultType type)
	{
		// A second press after the box has answered finds data null and does nothing, so the
		// handlers are not run twice for one box.
		if (data == null)
			return;

		MessageBoxResult result = new MessageBoxResult();
		result.resultType = type;
		// The typed text is returned only while the field is visible; all other types get an empty
		// message.
		result.message = uiInput.gameObject.activeSelf ? uiInput.value : string.Empty;

		// data is cleared before CloseWindow and OnAnswered because OnAnswered may call Show with
		// the next request, which sets data again. Clearing it afterwards would wipe that new
		// request.
		MessageBoxData answered = data;
		data = null;
		CloseWindow();
		MessageBoxManager.instance.OnAnswered(answered, result);
	}
}
