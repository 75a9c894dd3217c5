/*
 * Builds one button per rebirth stage by asking the creature table for the creature of grade i+1
 * for button i. UpdateDisplay must run before a tap or a reload, because both read the creature it
 * stores.
 */
using UnityEngine;

/// <summary>
/// A hero's creature at each rebirth stage (grade 1 first), one button each with the creature's name. A tap
/// on a stage hides the creatures and raises OnCreatureClickEvent with that stage's creature id and rebirth
/// count; the close button raises OnCloseEvent.
/// </summary>
public class HeroInfoRebirthAllCreatures3D : WindowGUI
{
	public delegate void OnCloseHandler();
	public event OnCloseHandler OnCloseEvent;

	public delegate void OnCreatureClickHandler(InventoryCreatureData targetCreature, int rebirthCreatureID, int rebirthCount);
	public event OnCreatureClickHandler OnCreatureClickEvent;

	[SerializeField] private GameObject uiCreatures;
	/// <summary>
	/// Button i stands for grade i+1. A button whose grade has no creature data is hidden, so a
	/// hero with fewer stages shows fewer buttons.
	/// </summary>
	[SerializeField] private UIButton[] uiCreatureButtons = new UIButton[0];
	[SerializeField] private UIButton uiCloseButton;

	private InventoryCreatureData invenCreatureData;

	protected override void Awake()
	{
		foreach (UIButton button in uiCreatureButtons)
			UIEventListener.Get(button.gameObject).onClick += OnCreaturePressed;
		UIEventListener.Get(uiCloseButton.gameObject).onClick += OnCloseButtonPressed;
	}

	protected override void OnDestroy()
	{
		// Buttons may already be destroyed at teardown, so each one is checked before its handler
		// is removed.
		foreach (UIButton button in uiCreatureButtons)
		{
			if (button != null)
				UIEventListener.Get(button.gameObject).onClick -= OnCreaturePressed;
		}
		if (uiCloseButton != null)
			UIEventListener.Get(uiCloseButton.gameObject).onClick -= OnCloseButtonPressed;
	}

	public void UpdateDisplay(InventoryCreatureData creature)
	{
		invenCreatureData = creature;
		for (int i = 0; i < uiCreatureButtons.Length; ++i)
		{
			CreatureData data = CreatureDataManager.GetData(GameRule.GetCreatureID(creature.dataId, i + 1));
			uiCreatureButtons[i].gameObject.SetActive(data != null);
			if (data != null)
				uiCreatureButtons[i].titleText = data.name;
		}
		// Showing without a reload keeps the button labels just set instead of building them
		// twice.
		ShowCreature(true, false);
	}

	public void ShowCreature(bool isShow, bool isReload)
	{
		// A reload rebuilds the buttons from the stored creature before showing them; before the
		// first UpdateDisplay it only toggles visibility.
		if (isReload && invenCreatureData != null)
			UpdateDisplay(invenCreatureData);
		uiCreatures.SetActive(isShow);
	}

	private void OnCreaturePressed(GameObject go)
	{
		// The tapped button's index is the rebirth count: the third button gives count 2 and the
		// creature id of grade 3. The list is hidden before listeners run, so they can open a
		// stage view over it.
		int rebirthCount = System.Array.FindIndex(uiCreatureButtons, button => button.gameObject == go);
		ShowCreature(false, false);
		if (OnCreatureClickEvent != null)
			OnCreatureClickEvent(invenCreatureData, GameRule.GetCreatureID(invenCreatureData.dataId, rebirthCount + 1), rebirthCount);
	}

	private void OnCloseButtonPressed(GameObject go)
	{
		if (OnCloseEvent != null)
			OnCloseEvent();
	}
}
