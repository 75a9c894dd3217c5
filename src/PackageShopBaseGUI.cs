using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The base of the package shop popups: what the popup it was opened on (GUIManager.packagePopupID)
/// sells, read from the package tables. A popup lays its rows out once (PreparePackageProductInfo) and
/// fills them at each opening and after each purchase (RefreshPackageProductInfo). The close button or the
/// back key closes it.
/// </summary>
public class PackageShopBaseGUI : PopupGUI
{
	protected List<PackageProductData> _packageProductDatas;
	protected PackageSaleData _packageSaleData;

	protected override void Awake()
	{
		base.Awake();
		EventGenerator.instance.OnShopBuyComplete += OnShopBuyComplete;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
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
		return base.OpenWindow();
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
}
