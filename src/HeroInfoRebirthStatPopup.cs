using UnityEngine;

/// <summary>
/// A hero's creature at one rebirth stage: its name and the level cap of that stage (the stage's level
/// table). The close button closes it and raises OnCloseEvent; Destory clears and closes it.
/// </summary>
public class HeroInfoRebirthStatPopup : WindowGUI
{
	public delegate void OnCloseHandler();
	public event OnCloseHandler OnCloseEvent;

	[SerializeField] private UILabel uiCreatureName;
	[SerializeField] private UILabel uiMaxLevel;
	[SerializeField] private UIButton uiCloseButton;

	protected override void Awake()
	{
		UIEventListener.Get(uiCloseButton.gameObject).onClick += OnCloseButtonPressed;
	}

	protected override void OnDestroy()
	{
		if (uiCloseButton != null)
			UIEventListener.Get(uiCloseButton.gameObject).onClick -= OnCloseButtonPressed;
	}

	public void UpdateDisplay(InventoryCreatureData creature, int rebirthCreatureID, int rebirthCount)
	{
		CreatureData data = CreatureDataManager.GetData(rebirthCreatureID);
		uiCreatureName.text = data != null ? data.name : string.Empty;
		uiMaxLevel.text = string.Format(StringTableManager.GetString(UIText.LvPlusValue), GameRule.GetMaxLevelAsRebirth(rebirthCount));
	}

	public void Destory()
	{
		uiCreatureName.text = string.Empty;
		uiMaxLevel.text = string.Empty;
		CloseWindow();
	}

	private void OnCloseButtonPressed(GameObject go)
	{
		CloseWindow();
		if (OnCloseEvent != null)
			OnCloseEvent();
	}
}
