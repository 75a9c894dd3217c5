using UnityEngine;

/// <summary>
/// The short-term attendance popup, opened when its list came (ShortAttendPopupManager and
/// ShortAttendDataManager hold it); the close button or the back key closes it.
/// </summary>
public class ShortTermAttendaceCheckPopupGUI : WindowGUI
{
	[SerializeField] private UIButton uiCloseButton;

	protected override void Awake()
	{
		UIEventListener.Get(uiCloseButton.gameObject).onClick += OnCloseButtonPressed;
	}

	protected override void OnDestroy()
	{
		if (uiCloseButton != null)
			UIEventListener.Get(uiCloseButton.gameObject).onClick -= OnCloseButtonPressed;
	}

	public override bool OpenWindow()
	{
		if (!base.OpenWindow())
			return false;
		InputController.instance.PushPopup(OnCloseButtonPressed, false);
		return true;
	}

	public override bool CloseWindow()
	{
		if (InputController.instance != null)
			InputController.instance.RemoveAtPopupAction(OnCloseButtonPressed);
		return base.CloseWindow();
	}

	/// <summary>
	/// The reward kind of a reward row's resource type (a ServerResourceType number).
	/// </summary>
	public static RewardType GetRewardType(byte resourceType)
	{
		return ScoreGradeReward.ToRewardType((ServerResourceType)resourceType);
	}

	private void OnCloseButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		CloseWindow();
	}
}
