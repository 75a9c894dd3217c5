using UnityEngine;

/// <summary>
/// The smelt material the lord has, at the bottom of the equipment screen, with the grade shown.
/// </summary>
public class SmeltMaterialDisplayGUI : MonoBehaviour
{
	[SerializeField] private UILabel uiGradeLabel;
	[SerializeField] private UILabel uiCountLabel;

	public void UpdateDisplay(int grade)
	{
		uiGradeLabel.text = grade.ToString();
		uiCountLabel.text = InventoryItemManager.instance.GetItemCount(ItemFunctionType.SmeltMaterial).ToString();
	}
}
