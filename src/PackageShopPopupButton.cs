/*
 * Binds a menu button to one package popup table entry: a null entry hides the button and resets
 * the id to -1, otherwise the entry supplies the id, icon and title and the button is shown.
 */
using UnityEngine;


public class PackageShopPopupButton : MenuButton
{
	#region UnityEngine.SerializeField
	[SerializeField]
	private UISprite     uiButtonIcon;
	#endregion

	/// <summary>
	/// -1 marks that no popup entry is bound.
	/// </summary>
	private int          _packagePopupId = -1;


	public int packagePopupId
	{
		get { return _packagePopupId; }
	}


	public void SetPackagePopupData(PackagePopUpTable popupConfigData)
	{
		if (popupConfigData == null)
		{
			_packagePopupId = -1;
			gameObject.SetActive(false);
			return;
		}

		_packagePopupId = popupConfigData.popupId;
		gameObject.SetActive(true);

		if (uiButtonIcon != null)
		{
			uiButtonIcon.atlas = AtlasManager.GetAtlasAsAtalsTableSprite(popupConfigData.eventButtonIcon);
			uiButtonIcon.spriteName = SpriteManager.GetSpriteAsAtlasTableDisplay(popupConfigData.eventButtonIcon);
		}

		SetLabel(popupConfigData.eventButtonTitle);
	}
}
