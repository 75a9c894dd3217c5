using UnityEngine;

/// <summary>
/// The restoration of real-money purchases bought and not yet granted: it tells how the restoration
/// stands (PurchaseRestorationEvent). When purchases were found, OK sends them to the server one by one
/// (InAppPurchaseManager.NextRestoration); otherwise OK closes it. The back key closes it.
/// </summary>
public class PurchaseRestorationGUI : PopupGUI
{
	[SerializeField] private UILabel uiTitle;
	[SerializeField] private UILabel uiMessage;
	[SerializeField] private UIButton uiOKButton;

	private PurchaseRestorationEvent _state = PurchaseRestorationEvent.Checking;

	protected override void Awake()
	{
		base.Awake();
		UIEventListener.Get(uiOKButton.gameObject).onClick += OnOKButtonPressed;
		EventGenerator.instance.OnPurchaseRestorationEvent += OnPurchaseRestorationEvent;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (uiOKButton != null)
			UIEventListener.Get(uiOKButton.gameObject).onClick -= OnOKButtonPressed;
		if (EventGenerator.instance != null)
			EventGenerator.instance.OnPurchaseRestorationEvent -= OnPurchaseRestorationEvent;
	}

	public override bool OpenWindow()
	{
		uiTitle.text = StringTableManager.GetString(UIText.OptionRestorationConsume);
		ShowState();
		return base.OpenWindow();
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
