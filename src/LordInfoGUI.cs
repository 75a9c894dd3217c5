using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lord's bar over a menu: the menu's name, the currencies it shows (GameRule.GetCostTypeInMenuAtIndex),
/// the back button ("Back", also the back key) and the home button ("Home"), which the menu open listens to.
/// </summary>
public class LordInfoGUI : WindowGUI
{
	/// <summary>The currency slots of the bar.</summary>
	private const int CostSlotCount = 4;

	[SerializeField] private UILabel uiTitleLabel;
	[SerializeField] private UILabel uiCostLabel;
	[SerializeField] private UIButton uiCloseButton;
	[SerializeField] private UIButton _uiHomeButton;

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
	}

	protected override void OnDestroy()
	{
		if (uiCloseButton != null)
			UIEventListener.Get(uiCloseButton.gameObject).onClick -= OnCloseButtonPressed;
		if (_uiHomeButton != null)
			UIEventListener.Get(_uiHomeButton.gameObject).onClick -= OnHomeButtonPressed;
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

	/// <summary>Shows the menu's name and the currencies of its bar.</summary>
	public void InitAsMenu(MenuType menuType)
	{
		uiTitleLabel.text = StringTableManager.GetString(menuType);

		List<string> costs = new List<string>();
		for (int i = 0; i < CostSlotCount; ++i)
		{
			RewardType costType = GameRule.GetCostTypeInMenuAtIndex(menuType, i);
			if (costType != RewardType.None)
				costs.Add(costType.ToString());
		}
		uiCostLabel.text = string.Join(" ", costs.ToArray());
	}

	private void OnCloseButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);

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
