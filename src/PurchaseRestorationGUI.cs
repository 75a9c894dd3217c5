using UnityEngine;

/// <summary>
/// The restoration of real-money purchases bought and not yet granted: it tells how the restoration
/// stands (PurchaseRestorationEvent). When purchases were found, OK sends them to the server one by one
/// (InAppPurchaseManager.NextRestoration); otherwise OK closes it.
/// </summary>
public class PurchaseRestorationGUI : WindowGUI
{
	[SerializeField] private UILabel uiTitle;
	[SerializeField] private UILabel uiMessage;
	[SerializeField] private UIButton uiOKButton;

	private PurchaseRestorationEvent _state = PurchaseRestorationEvent.Checking;

	protected override void Awake()
	{
		UIEventListener.Get(uiOKButton.gameObject).onClick += OnOKButtonPressed;
		EventGenerator.instance.OnPurchaseRestorationEvent += OnPurchaseRestorationEvent;
	}

	protected override void OnDestroy()
	{
		if (uiOKButton != null)
			UIEventListener.Get(uiOKButton.gameObject).onClick -= OnOKButtonPressed;
		if (EventGenerator.instance != null)
			EventGenerator.instance.OnPurchaseRestorationEvent -= OnPurchaseRestorationEvent;
	}

	public override bool OpenWindow()
	{
		uiTitle.text = StringTableManager.GetString(UIText.OptionRestorationConsume);
		ShowState();
		if (!base.OpenWindow())
			return false;
		InputController.instance.PushPopup(OnBackKey, false);
		return true;
	}

	public override bool CloseWindow()
	{
		if (InputController.instance != null)
			InputController.instance.RemoveAtPopupAction(OnBackKey);
		return base.CloseWindow();
	}

	private void OnBackKey(GameObject go)
	{
		CloseWindow();
	}

	private void OnPurchaseRestorationEvent(PurchaseRestorationEvent restorationEvent)
	{
		_state = restorationEvent;
		ShowState();
	}

	private void ShowState()
	{
		uiMessage.text = StringTableManager.GetString(_state);
	}

	private void OnOKButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		if (_state == PurchaseRestorationEvent.FoundPurchased)
		{
			InAppPurchaseManager.instance.NextRestoration();
			return;
		}
		if (_state == PurchaseRestorationEvent.ProceedRestore)
		{
			return;
		}
		CloseWindow();
	}
}
