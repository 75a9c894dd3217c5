using UnityEngine;

/// <summary>
/// The option window (WindowType.Option): its tab pages, one shown at a time, chosen by their tab buttons
/// (in the pages' order) or by the tab it is opened on.
/// </summary>
public class OptionGUI : PopupGUI
{
	[SerializeField] private UILabel uiTitle;
	[SerializeField] private OptionSubTabPage[] uiTabPages;
	[SerializeField] private GameObject[] uiTabButtons;

	public OptionTabPageType currentTab = OptionTabPageType.General;

	protected override void Awake()
	{
		uiTitle.text = StringTableManager.GetString(UIText.OptionTitle);

		foreach (GameObject tabButton in uiTabButtons)
			UIEventListener.Get(tabButton).onClick += OnTabButtonPressed;
		base.Awake();
	}

	protected override void OnDestroy()
	{
		foreach (GameObject tabButton in uiTabButtons)
		{
			if (tabButton != null)
				UIEventListener.Get(tabButton).onClick -= OnTabButtonPressed;
		}
		base.OnDestroy();
	}

	public bool OpenWindow(OptionTabPageType tab)
	{
		currentTab = tab;
		return OpenWindow();
	}

	public override bool OpenWindow()
	{
		bool opened = base.OpenWindow();
		ShowTab(currentTab);
		return opened;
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
}
