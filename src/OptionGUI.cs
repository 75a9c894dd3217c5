using UnityEngine;

/// <summary>
/// The option window (WindowType.Option): its tab pages, one shown at a time, chosen by their tab buttons
/// (in the pages' order) or by the tab it is opened on.
/// </summary>
public class OptionGUI : WindowGUI
{
	[SerializeField] private UILabel uiTitle;
	[SerializeField] private OptionSubTabPage[] uiTabPages;
	[SerializeField] private GameObject[] uiTabButtons;
	[SerializeField] private UIButton uiCloseButton;

	public OptionTabPageType currentTab = OptionTabPageType.General;

	protected override void Awake()
	{
		uiTitle.text = StringTableManager.GetString(UIText.OptionTitle);

		foreach (GameObject tabButton in uiTabButtons)
			UIEventListener.Get(tabButton).onClick += OnTabButtonPressed;
		UIEventListener.Get(uiCloseButton.gameObject).onClick += OnCloseButtonPressed;
	}

	protected override void OnDestroy()
	{
		foreach (GameObject tabButton in uiTabButtons)
		{
			if (tabButton != null)
				UIEventListener.Get(tabButton).onClick -= OnTabButtonPressed;
		}
		if (uiCloseButton != null)
			UIEventListener.Get(uiCloseButton.gameObject).onClick -= OnCloseButtonPressed;
	}

	public bool OpenWindow(OptionTabPageType tab)
	{
		currentTab = tab;
		return OpenWindow();
	}

	public override bool OpenWindow()
	{
		bool opened = base.OpenWindow();
		if (opened)
			InputController.instance.PushPopup(OnCloseButtonPressed, false);
		ShowTab(currentTab);
		return opened;
	}

	public override bool CloseWindow()
	{
		if (InputController.instance != null)
			InputController.instance.RemoveAtPopupAction(OnCloseButtonPressed);
		return base.CloseWindow();
	}

	private void ShowTab(OptionTabPageType tab)
	{
		currentTab = tab;
		foreach (OptionSubTabPage page in uiTabPages)
		{
			if (page.tabPageType == tab)
				page.OpenWindow();
			else
				page.CloseWindow();
		}
	}

	private void OnTabButtonPressed(GameObject go)
	{
		int index = System.Array.IndexOf(uiTabButtons, go);
		if (index < 0 || index >= uiTabPages.Length || uiTabPages[index].tabPageType == currentTab)
			return;

		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		ShowTab(uiTabPages[index].tabPageType);
	}

	private void OnCloseButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		CloseWindow();
	}
}
