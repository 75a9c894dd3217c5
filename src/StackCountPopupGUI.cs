/*
 * Runs the buy-count popup. SetStackCountData stores the limits, the product and the callback,
 * then fills the labels. Plus and minus step the count between 1 and the max, and each step
 * redraws the count, the resource total and the price. OK passes the count and unit price to
 * ShopManager, closes the window, then calls the callback with the count; Cancel drops the
 * callback and closes. Opening registers Cancel as the back-key action and closing removes it.
 */
using System;
using UnityEngine;

/// <summary>
/// The count picker of a shop purchase: the lord chooses how many to buy, from one up to the most the
/// product's limit leaves, and sees what they get and what they pay. OK buys that many (the count and
/// prices go to ShopManager first); Cancel or the back key closes it.
/// </summary>
public class StackCountPopupGUI : WindowGUI
{
	[SerializeField] private UILabel uiTitle;
	[SerializeField] private UILabel uiMessage;
	[SerializeField] private UILabel uiCountLabel;
	[SerializeField] private UILabel uiResourceCountLabel;
	[SerializeField] private UILabel uiPriceLabel;
	[SerializeField] private UISprite uiPriceIcon;
	[SerializeField] private UIButton uiPlusButton;
	[SerializeField] private UIButton uiMinusButton;
	[SerializeField] private UIButton uiOKButton;
	[SerializeField] private UIButton uiCancelButton;

	private int _count = 1;
	private int _maxCount = 1;
	private int _resourceCount;
	private int _shopId = -1;
	private bool _isContentsShop;
	private Action<int> _onResult;

	/// <summary>
	/// Handlers are added here once per instance and taken off in OnDestroy, so the two must stay
	/// paired.
	/// </summary>
	protected override void Awake()
	{
		UIEventListener.Get(uiPlusButton.gameObject).onClick += OnPlusButtonPressed;
		UIEventListener.Get(uiMinusButton.gameObject).onClick += OnMinusButtonPressed;
		UIEventListener.Get(uiOKButton.gameObject).onClick += OnOKButtonPressed;
		UIEventListener.Get(uiCancelButton.gameObject).onClick += OnCancelButtonPressed;
	}

	/// <summary>
	/// Each button is checked first, because a destroyed Unity object compares equal to null.
	/// </summary>
	protected override void OnDestroy()
	{
		if (uiPlusButton != null)
			UIEventListener.Get(uiPlusButton.gameObject).onClick -= OnPlusButtonPressed;
		if (uiMinusButton != null)
			UIEventListener.Get(uiMinusButton.gameObject).onClick -= OnMinusButtonPressed;
		if (uiOKButton != null)
			UIEventListener.Get(uiOKButton.gameObject).onClick -= OnOKButtonPressed;
		if (uiCancelButton != null)
			UIEventListener.Get(uiCancelButton.gameObject).onClick -= OnCancelButtonPressed;
	}

	public override bool OpenWindow()
	{
		// Registering Cancel before the base opens the window makes the back key act like the
		// Cancel button.
		InputController.instance.PushPopup(OnCancelButtonPressed, false);
		return base.OpenWindow();
	}

	public override bool CloseWindow()
	{
		if (InputController.instance != null)
			InputController.instance.RemoveAtPopupAction(OnCancelButtonPressed);
		return base.CloseWindow();
	}

	public void SetStackCountData(int startCount, int maxCount, int resourceCount, bool isContentsShop, ServerResourceType resourceType,
		RewardType rewardType, string iconName, int shopID, string title, string message, Action<int> onResult, int resourceCount2)
	{
		// The max is raised to at least 1 and the start clamped into 1..max. Start 0 with max 0
		// gives count 1 of 1; start 7 with max 5 gives 5.
		_maxCount = Math.Max(1, maxCount);
		_count = Mathf.Clamp(startCount, 1, _maxCount);
		_resourceCount = resourceCount;
		_shopId = shopID;
		_isContentsShop = isContentsShop;
		_onResult = onResult;

		uiTitle.text = title;
		uiMessage.text = message;
		uiPriceIcon.spriteName = iconName;
		UpdateCount();
	}

	/// <summary>
	/// The price of one: the contents shop product's, or the shop product's in coins (its jewels when it
	/// has no coin price).
	/// </summary>
	private int GetUnitPrice()
	{
		// A contents shop product prices by purchaseNum; an unknown id prices at 0.
		if (_isContentsShop)
		{
			ShopContentsData contentsData = ShopContentsDataManager.GetData(_shopId);
			return contentsData != null ? contentsData.purchaseNum : 0;
		}
		ShopData shopData = ShopDataManager.GetData(_shopId);
		if (shopData == null)
		{
			return 0;
		}
		// A coin price of 0 falls back to gamecashPrice: coinPrice 0 and gamecashPrice 30 gives
		// 30.
		return shopData.coinPrice > 0 ? shopData.coinPrice : shopData.gamecashPrice;
	}

	private void UpdateCount()
	{
		uiCountLabel.text = string.Format(StringTableManager.GetString(UIText.StatInteger), _count);
		// resourceCount is per unit: 10 per unit at count 3 shows 30.
		uiResourceCountLabel.text = string.Format(StringTableManager.GetString(UIText.StatInteger), _resourceCount * _count);
		uiPriceLabel.text = string.Format(StringTableManager.GetString(UIText.StatInteger), GetUnitPrice() * _count);
	}

	private void OnPlusButtonPressed(GameObject go)
	{
		// At the cap the tap plays the cancel sound and the count stays.
		if (_count >= _maxCount)
		{
			SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
			return;
		}
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		_count++;
		UpdateCount();
	}

	private void OnMinusButtonPressed(GameObject go)
	{
		if (_count <= 1)
		{
			SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
			return;
		}
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		_count--;
		UpdateCount();
	}

	private void OnOKButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		int unitPrice = GetUnitPrice();
		ShopManager.instance.SetPotionCountData(_count, unitPrice, unitPrice * _count);
		// The callback is taken and cleared before CloseWindow, so it runs once, after the window
		// has closed.
		Action<int> onResult = _onResult;
		_onResult = null;
		CloseWindow();
		if (onResult != null)
		{
			onResult(_count);
		}
	}

	private void OnCancelButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		// Cancel never calls the callback; clearing it keeps a stored one from running later.
		_onResult = null;
		CloseWindow();
	}
}
