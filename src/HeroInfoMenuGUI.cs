using UnityEngine;

/// <summary>
/// The hero screen, as far as the equipment screen and the portrait popup use it: a hero shown on one of its tabs
/// (HeroMenuType), and where its back button ("Back") goes (SetBackMenu): the equipment screen or the lobby.
/// </summary>
public class HeroInfoMenuGUI : WindowGUI
{
	[SerializeField] private UILabel uiHeroLabel;
	[SerializeField] private UILabel uiMenuLabel;
	[SerializeField] private UIButton uiBackButton;

	private HeroInfoMenuTrasnferType _backMenuType = HeroInfoMenuTrasnferType.None;
	private InventoryCreatureData _creatureData;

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

	public void OnSelectItemAtInvenData(InventoryCreatureData creatureData, HeroMenuType menuType)
	{
		_creatureData = creatureData;

		CreatureData data = creatureData != null ? creatureData.data : null;
		uiHeroLabel.text = data != null ? data.name : string.Empty;
		uiMenuLabel.text = menuType.ToString();
	}

	public void OnOpenEquipment(GameObject go)
	{
		OnSelectItemAtInvenData(_creatureData, HeroMenuType.Equipment);
	}

	private void OnBackButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		CloseWindow();

		if (_backMenuType == HeroInfoMenuTrasnferType.HeroInfoMenuToEquipmentMenu)
		{
			EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.EquipmentMenu);
			EquipmentMenuGUI equipGUI = GUIManager.instance.GetWindow(WindowType.EquipmentMenu) as EquipmentMenuGUI;
			equipGUI.UpdateDisplay(EquipmentMenuTransferType.FromHeroMenuToEquipMenu);
		}
		else
		{
			GUIManager.instance.OpenWindow(WindowType.MainLobby);
		}
	}
}

public enum HeroInfoMenuTrasnferType
{
	None,
	HeroInfoMenuToEquipmentMenu,
	HeroInfoMenuToLobby,
}

public enum HeroMenuType
{
	DetailStat,
	Equipment,
}
