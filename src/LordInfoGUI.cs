/*
 * Shows a menu's title and the lord's amount of each currency that menu uses, redrawn on every
 * lord info update, and turns its close and home buttons into events for the owning menu.
 * InitAsMenu sets the menu type that picks each label's currency, so it must run before the labels
 * mean anything. Opening pushes the close handler as a popup action, so the back key acts like
 * Close, and closing removes it again. Awake's subscriptions are undone in OnDestroy, with each
 * step skipped when its object is already gone.
 */
using System;
using UnityEngine;

/// <summary>
/// The lord's bar over a menu: the menu's name, the lord's amount of each currency it shows
/// (GameRule.GetCostTypeInMenuAtIndex; drawn again when the lord's currencies change), the back button
/// ("Back", also the back key) and the home button ("Home"), which the menu open listens to.
/// </summary>
public class LordInfoGUI : WindowGUI
{
	[SerializeField] private UILabel uiTitleLabel;
	[SerializeField] private UILabel[] uiCostLabels;
	[SerializeField] private UIButton uiCloseButton;
	[SerializeField] private UIButton _uiHomeButton;

	private MenuType _menuType;

	public event Action OnCloseButtonInLordInfoEvent;
	public event Action OnHomeButtonInLordInfoEvent;

	public UIButton uiHomeButton
	{
		get { return _uiHomeButton; }
	}

	protected override void Awake()
	{
		UIEventListener.Get(uiCloseButton.gameObject).onClick += OnCloseButtonPressed;
		UIEventListener.Get(_uiHomeButton.gameObject).onClick += OnHomeButtonPressed;
		EventGenerator.instance.OnUpdateLordInfo += OnUpdateLordInfo;
	}

	protected override void OnDestroy()
	{
		if (uiCloseButton != null)
			UIEventListener.Get(uiCloseButton.gameObject).onClick -= OnCloseButtonPressed;
		if (_uiHomeButton != null)
			UIEventListener.Get(_uiHomeButton.gameObject).onClick -= OnHomeButtonPressed;
		if (EventGenerator.instance != null)
			EventGenerator.instance.OnUpdateLordInfo -= OnUpdateLordInfo;
	}

	public override bool OpenWindow()
	{
		if (!base.OpenWindow())
			return false;
		InputController.instance.PushPopup(OnCloseButtonPressed, false);
		return true;
	}

	public override bool CloseWindow()
	{
		if (InputController.instance != null)
			InputController.instance.RemoveAtPopupAction(OnCloseButtonPressed);
		return base.CloseWindow();
	}

	public void InitAsMenu(MenuType menuType)
	{
		_menuType = menuType;
		uiTitleLabel.text = StringTableManager.GetString(menuType);
		UpdateCosts();
	}

	private void UpdateCosts()
	{
		// Each label index asks the rule table for that menu's currency. A None type hides the
		// label, and the label's text falls back to 0 through GetLordAmount's default case.
		for (int i = 0; i < uiCostLabels.Length; ++i)
		{
			RewardType costType = GameRule.GetCostTypeInMenuAtIndex(_menuType, i);
			uiCostLabels[i].gameObject.SetActive(costType != RewardType.None);
			uiCostLabels[i].text = GetLordAmount(costType).ToString();
		}
	}

	private static int GetLordAmount(RewardType costType)
	{
		LordUser lordUser = LordUserManager.instance.lordUser;
		switch (costType)
		{
			case RewardType.Gold: return lordUser.gold;
			case RewardType.RedRuby: return lordUser.cash;
			case RewardType.ManaStone: return lordUser.manaStone;
			// Diamonds are not a lordUser field but the stack count of the diamond inventory item.
			case RewardType.Diamond: return InventoryItemManager.instance.ItemStackCount(InventoryItemManager.DiamondItemID);
			default: return 0;
		}
	}

	/// <summary>
	/// Any lord change redraws all the labels. The flag and parameter are not looked at.
	/// </summary>
	private void OnUpdateLordInfo(LordFlag flag, LordFlagParameter parameter)
	{
		UpdateCosts();
	}

	private void OnCloseButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);

		// Nothing happens beyond the sound when no menu has subscribed.
		if (OnCloseButtonInLordInfoEvent != null)
			OnCloseButtonInLordInfoEvent();
	}

	private void OnHomeButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

		if (OnHomeButtonInLordInfoEvent != null)
			OnHomeButtonInLordInfoEvent();
	}
}
