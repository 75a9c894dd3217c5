using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The base of the package shop popups: what the popup it was opened on (GUIManager.packagePopupID)
/// sells, read from the package tables. A popup lays its rows out once (PreparePackageProductInfo) and
/// fills them at each opening and after each purchase (RefreshPackageProductInfo). The close button or the
/// back key closes it.
/// </summary>
public class PackageShopBaseGUI : WindowGUI
{
	[SerializeField] private UIButton uiCloseButton;

	protected List<PackageProductData> _packageProductDatas;
	protected PackageSaleData _packageSaleData;

	protected override void Awake()
	{
		UIEventListener.Get(uiCloseButton.gameObject).onClick += OnCloseButtonPressed;
		EventGenerator.instance.OnShopBuyComplete += OnShopBuyComplete;
	}

	protected override void OnDestroy()
	{
		if (uiCloseButton != null)
			UIEventListener.Get(uiCloseButton.gameObject).onClick -= OnCloseButtonPressed;
		if (EventGenerator.instance != null)
			EventGenerator.instance.OnShopBuyComplete -= OnShopBuyComplete;
	}

	public override void PrepareWindow()
	{
		base.PrepareWindow();
		LoadPackageSaleData();
		PreparePackageProductInfo();
	}

	public override bool OpenWindow()
	{
		LoadPackageSaleData();
		RefreshPackageProductInfo();
		InputController.instance.PushPopup(OnCloseButtonPressed, false);
		return base.OpenWindow();
	}

	public override bool CloseWindow()
	{
		if (InputController.instance != null)
			InputController.instance.RemoveAtPopupAction(OnCloseButtonPressed);
		return base.CloseWindow();
	}

	private void LoadPackageSaleData()
	{
		_packageSaleData = PackageShopManager.instance.GetPackageSaleData(GUIManager.instance.packagePopupID);
		_packageProductDatas = _packageSaleData != null ? _packageSaleData.productDatas : null;
	}

	protected virtual void PreparePackageProductInfo()
	{
	}

	protected virtual void RefreshPackageProductInfo()
	{
	}

	private void OnShopBuyComplete(int shopID, Result_SHOP_BUY buyResult)
	{
		if (isOpened)
		{
			RefreshPackageProductInfo();
		}
	}

	private void OnCloseButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		CloseWindow();
	}
}
