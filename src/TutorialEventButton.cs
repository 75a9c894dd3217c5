using UnityEngine;

/// <summary>
/// The button of a tutorial step (TutorialUIBtnPhase): the screen the step points at gives it the real
/// button to press (SetEventGameObject), which the tutorial shows above its panel.
/// </summary>
public class TutorialEventButton : MonoBehaviour
{
	private GameObject _eventGameObject;
	private Transform _originParent;
	private int _depth;
	private bool _isShowFinger;
	private bool _isBlockOther;

	/// <summary>
	/// The button the step points at, where it lives in its screen (to go back to when the step ends),
	/// the depth to show it at (-1 its own), and whether a finger points at it and other touches are blocked.
	/// </summary>
	public void SetEventGameObject(GameObject target, Transform parent, int depth, bool isShowFinger, bool isBlockOther)
	{
		_eventGameObject = target;
		_originParent = parent;
		_depth = depth;
		_isShowFinger = isShowFinger;
		_isBlockOther = isBlockOther;
	}
}

/// <summary>
/// The buttons the tutorial steps of the equipment screen point at (EquipmentMenuGUI.OnRegisterEventButton).
/// </summary>
public enum TutorialUIBtnPhase
{
	EquipSelectRightFirstItem,
	EquipRightSetGearButton,
	EquipLeftForceButton,
	EquipFirstItemInCharacterInven,
	EquipReFirstItemInCharacterInven,
	EquipRealForceButton,
	LobbyButtonInEquipMenu,
	EquipRightDivertButton,
	EquipmentExtractButton,
	EquipmentExtractPopupButton,
	EquipRightTranscendButton,
}
