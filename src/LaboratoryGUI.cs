using UnityEngine;

/// <summary>
/// The laboratory: the level of each of its tools (gene culture, receipt, collection, draw cuts) as
/// their managers hold it, drawn again on RefreshWindow. The close button or the back key closes it, and the
/// window its top bar came from opens again.
/// </summary>
public class LaboratoryGUI : PopupGUI
{
	[SerializeField] private UILabel uiGeneCultureLevel;
	[SerializeField] private UILabel uiGoodsReceiptLevel;
	[SerializeField] private UILabel uiGoodsCollectionLevel;
	[SerializeField] private UILabel uiGoodsDrawCutsLevel;

	public static bool isOpen
	{
		get { return GUIManager.instance != null && GUIManager.instance.IsOpen(WindowType.LaboratoryGUI); }
	}

	public override bool OpenWindow()
	{
		RefreshWindow();
		if (!base.OpenWindow())
			return false;
		GUIManager.instance.OpenWindow(WindowType.LaborartoryTopMenu);
		EventGenerator.instance.UpdateLaboratoryOpenComplete();
		return true;
	}

	public override bool CloseWindow()
	{
		return TopInfoGUI.CloseWithMenu(WindowType.LaborartoryTopMenu, () => base.CloseWindow());
	}

	public void RefreshWindow()
	{
		uiGeneCultureLevel.text = GeneCultureManager.instance.level.ToString();
		uiGoodsReceiptLevel.text = GoodsReceiptManager.instance.level.ToString();
		uiGoodsCollectionLevel.text = GoodsCollectionManager.instance.level.ToString();
		uiGoodsDrawCutsLevel.text = GoodsDrawCutsManager.instance.level.ToString();
	}

	public void FinishGeneCulture()
	{
		RefreshWindow();
	}
}
