using UnityEngine;

/// <summary>
/// The detail popups the equipment screen copies for its left and right sides: a plain piece, a set piece
/// and a platinum piece.
/// </summary>
public partial class WidgetGUIPrefabs
{
	[SerializeField] private EquipmentDetailPopup _equipmentDetailPopupInEquipMenu;
	[SerializeField] private EquipmentDetailWithSetPopup _equipmentDetailSetPopupInEquipMenu;
	[SerializeField] private EquipmentDetailWithPlatinumPopup _equipmentDetailPlatinumPopupInEquipMenu;

	public EquipmentDetailPopup equipmentDetailPopupInEquipMenu
	{
		get { return _equipmentDetailPopupInEquipMenu; }
	}

	public EquipmentDetailWithSetPopup equipmentDetailSetPopupInEquipMenu
	{
		get { return _equipmentDetailSetPopupInEquipMenu; }
	}

	public EquipmentDetailWithPlatinumPopup equipmentDetailPlatinumPopupInEquipMenu
	{
		get { return _equipmentDetailPlatinumPopupInEquipMenu; }
	}
}
