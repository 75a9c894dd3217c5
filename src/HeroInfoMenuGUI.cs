using UnityEngine;

/// <summary>
/// The hero screen, as far as the hero portrait popup uses it: a hero shown on one of its tabs
/// (HeroMenuType), and where its back button ("HeroBack") goes (SetBackMenu): the lobby.
/// </summary>
public class HeroInfoMenuGUI : WindowGUI
{
	[SerializeField] private UILabel uiHeroLabel;
	[SerializeField] private UILabel uiMenuLabel;
	[SerializeField] private UIButton uiBackButton;

	private HeroInfoMenuTrasnferType _backMenuType = HeroInfoMenuTrasnferType.None;

	protected override void Awake()
	{
		UIEventListener.Get(uiBackButton.gameObject).onClick += OnBackButtonPressed;
	}

	protected override void OnDestroy()
	{
		if (uiBackButton != null)
			UIEventListener.Get(uiBackButton.gameObject).onClick -= OnBackButtonPressed;
	}

	public void SetBackMenu(HeroInfoMenuTrasnferType type)
	{
		_backMenuType = type;
	}

	/// <summary>Shows the hero on the tab.</summary>
	public void OnSelectItemAtInvenData(InventoryCreatureData creatureData, HeroMenuType menuType)
	{
		CreatureData data = creatureData != null ? creatureData.data : null;
		uiHeroLabel.text = data != null ? data.name : string.Empty;
		uiMenuLabel.text = menuType.ToString();
	}

	private void OnBackButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		CloseWindow();

		if (_backMenuType == HeroInfoMenuTrasnferType.HeroInfoMenuToLobby)
			GUIManager.instance.OpenWindow(WindowType.MainLobby);
	}
}

/// <summary>
/// Where the hero screen's back button goes.
/// </summary>
public enum HeroInfoMenuTrasnferType
{
	None,
	HeroInfoMenuToLobby,
}

/// <summary>
/// The tabs of the hero screen.
/// </summary>
public enum HeroMenuType
{
	DetailStat,
}
