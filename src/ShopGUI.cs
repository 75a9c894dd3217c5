using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The shop. It opens on the tab ShopManager was asked to open (SetOpenUITab) and lists that tab's products
/// of the catalogue as rows (a package as a promotion row); a tab button lists its tab's. The close button
/// or the back key closes it, and the window its top bar came from opens again.
/// </summary>
public class ShopGUI : PopupGUI
{
	/// <summary>The tab buttons, in the order of ShopUITabMenu.</summary>
	[SerializeField] private UIButton[] uiTabButtons;
	[SerializeField] private UIGrid uiGrid;

	private ShopUITabMenu _tabMenuType = ShopUITabMenu.None;
	private readonly List<GameObject> _rows = new List<GameObject>();

	protected override void Awake()
	{
		base.Awake();
		foreach (UIButton tabButton in uiTabButtons)
			UIEventListener.Get(tabButton.gameObject).onClick += OnTabButtonPressed;
	}

	public override bool OpenWindow()
	{
		if (!base.OpenWindow())
			return false;
		ShowTab(ShopManager.instance.openTabMenu);
		GUIManager.instance.OpenWindow(WindowType.ShopTopMenu);
		EventGenerator.instance.UpdateShopOpenComplete();
		return true;
	}

	public override bool CloseWindow()
	{
		return TopInfoGUI.CloseWithMenu(WindowType.ShopTopMenu, () => base.CloseWindow());
	}

	public ShopUITabMenu GetTabMenuType()
	{
		return _tabMenuType;
	}

	private void OnTabButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		ShowTab((ShopUITabMenu)Array.IndexOf(uiTabButtons, go.GetComponent<UIButton>()));
	}

	private void ShowTab(ShopUITabMenu tab)
	{
		_tabMenuType = tab;
		foreach (GameObject row in _rows)
			Destroy(row);
		_rows.Clear();

		foreach (ShopData shopData in ShopDataManager.instance.data)
		{
			if (shopData == null || shopData.tap != (int)tab)
				continue;

			GameObject row;
			if (shopData.category == (int)ShopCategory.PackageItem)
			{
				row = ResourceManager.CreateGUIPrefab("Widget/ShopPromotionListItem", uiGrid.gameObject);
				row.GetComponent<ShopPromotionListItem>().InitFillUpData(shopData);
			}
			else
			{
				row = ResourceManager.CreateGUIPrefab("Widget/ShopCoinListItem", uiGrid.gameObject);
				row.GetComponent<ShopCoinListItem>().SetShopData(shopData);
			}
			_rows.Add(row);
		}
		uiGrid.Reposition();
	}
}
