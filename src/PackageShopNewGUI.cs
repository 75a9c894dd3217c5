/*
 * Lays out one package group's products in a shop panel. PreparePackageProductInfo picks the quad
 * slot parents for four products and the triple ones otherwise, instantiates one list item per
 * slot from the shared widget prefab, and skins the background and illustration from the group
 * entry. RefreshPackageProductInfo then fills each slot from the matching product and hides slots
 * without one. Prepare must run first, since Refresh returns early while the item array is null.
 */
using UnityEngine;

public class PackageShopNewGUI : PackageShopBaseGUI
{
	[SerializeField] private GameObject[] packageShopListItemParentsTriple;
	[SerializeField] private GameObject[] packageShopListItemParentsQuad;
	[SerializeField] private UISprite singleIllustSprite;
	[SerializeField] private UISprite[] doubleIllustSprite;
	[SerializeField] private GameObject doubleIllustSpriteObject;
	[SerializeField] private UISprite bgSprite;

	/// <summary>
	/// One item per slot, indexed like the chosen parent array and the product list.
	/// </summary>
	private PackageShopNewListItem[] _packageShopListItems;

	protected override void PreparePackageProductInfo()
	{
		if (_packageProductDatas == null ||
		    packageShopListItemParentsTriple == null ||
		    packageShopListItemParentsQuad == null)
			return;

		// Only exactly four products select the quad layout; two products still get the triple
		// slots, and Refresh hides the spare one.
		if (_packageProductDatas.Count == 4)
		{
			_packageShopListItems = new PackageShopNewListItem[packageShopListItemParentsQuad.Length];
		}
		else
		{
			_packageShopListItems = new PackageShopNewListItem[packageShopListItemParentsTriple.Length];
		}

		_packageShopListItems = new PackageShopNewListItem[_packageShopListItems.Length];

		WidgetGUIPrefabs widgetGUIPrefabs = GUIManager.instance.GetWindow(WindowType.WidgetGUIPrefabs) as WidgetGUIPrefabs;
		PackageShopNewListItem prefab = widgetGUIPrefabs.packageShopNewListItem;

		for (int i = 0; i < _packageShopListItems.Length; i++)
		{
			PackageShopNewListItem playerShopListItem = Instantiate(prefab);

			// Parents are chosen by slot count, not product count, so quad parents are used only
			// when the array above has four slots.
			if (_packageShopListItems.Length == 4)
			{
				UtilFunc.SetTransform(playerShopListItem.gameObject, packageShopListItemParentsQuad[i].transform
				                      , prefab.transform);
			}
			else
			{
				UtilFunc.SetTransform(playerShopListItem.gameObject, packageShopListItemParentsTriple[i].transform
					, prefab.transform);
			}

			playerShopListItem.transform.localPosition = Vector3.zero;
			playerShopListItem.itemParent = transform.parent.gameObject;
			_packageShopListItems[i] = playerShopListItem;
		}

		// Colour and image come from the first product's group, so the product list must hold at
		// least one entry here.
		PackagePopUpTable eventData = PackagePopUpTableManager.GetData(_packageProductDatas[0].packageShopData.packageGroupid);
		if (eventData.packagegroupColor != null)
		{
			bgSprite.atlas = AtlasManager.GetAtlasAsAtalsTableSprite(eventData.packagegroupColor);
			bgSprite.spriteName = SpriteManager.GetSpriteAsAtlasTableDisplay(eventData.packagegroupColor);
		}

		if (eventData.packagegroupImage != null)
		{
			// Three slots show the single illustration and four the paired one; any other slot
			// count shows neither.
			if (_packageShopListItems.Length == 3)
			{
				singleIllustSprite.atlas = AtlasManager.GetAtlasAsAtalsTableSprite(eventData.packagegroupImage);
				singleIllustSprite.spriteName = SpriteManager.GetSpriteAsAtlasTableDisplay(eventData.packagegroupImage);
				singleIllustSprite.gameObject.SetActive(true);
			}
			else if (_packageShopListItems.Length == 4)
			{
				for (int i = 0; i < doubleIllustSprite.Length; i++)
				{
					doubleIllustSprite[i].atlas = AtlasManager.GetAtlasAsAtalsTableSprite(eventData.packagegroupImage);
					doubleIllustSprite[i].spriteName = SpriteManager.GetSpriteAsAtlasTableDisplay(eventData.packagegroupImage);
					doubleIllustSpriteObject.gameObject.SetActive(true);
				}
			}
		}
	}

	protected override void RefreshPackageProductInfo()
	{
		if (_packageProductDatas == null ||
		    _packageShopListItems == null)
			return;

		for (int i = 0; i < _packageShopListItems.Length; i++)
		{
			if(_packageShopListItems[i] != null)
			{
				// With three slots and two products, slot 2 falls through to the else branch and
				// is hidden.
				if(i < _packageProductDatas.Count)
				{
					_packageShopListItems[i].gameObject.SetActive(true);
					_packageShopListItems[i].SetItemCount(_packageProductDatas[i].mainItemCount, _packageProductDatas[i].subItemCount, i);
					_packageShopListItems[i].SetItemData(_packageSaleData, _packageProductDatas[i]);
				}
				else
				{
					_packageShopListItems[i].gameObject.SetActive(false);
				}
			}
		}
	}
}
