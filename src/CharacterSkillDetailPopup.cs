/*
 * A window that shows one skill's name, slot kind, level and description. UpdateSkillDetail fills
 * the labels and opens the window. The close button closes it and then raises OnCloseEvent so the
 * opener can react. The click handler added in Awake is removed in OnDestroy.
 */
using UnityEngine;

public class CharacterSkillDetailPopup : WindowGUI
{
	public delegate void OnCloseHandler();
	public event OnCloseHandler OnCloseEvent;

	[SerializeField] private UILabel uiSkillName;
	[SerializeField] private UILabel uiSkillType;
	[SerializeField] private UILabel uiSkillLevel;
	[SerializeField] private UILabel uiSkillDesc;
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

	/// <summary>
	/// Shows the skill of the creature's slot at the level (the level label only with isShowLevel). The
	/// owned creature, if any, gives the description its values.
	/// </summary>
	public void UpdateSkillDetail(CreatureData creatureData, SkillData skillData, int skillIndex, byte level, bool isShowLevel, InventoryCreatureData invenCreatureData)
	{
		uiSkillName.text = skillData.skillName;
		uiSkillType.text = StringTableManager.GetStringBySkillIndex(skillIndex);
		// When isShowLevel is false the level label is hidden, but its text is still set below.
		uiSkillLevel.gameObject.SetActive(isShowLevel);
		uiSkillLevel.text = string.Format(StringTableManager.GetString(UIText.LvPlusValue), level);
		// With no owned creature, -1 is passed as the instance id.
		uiSkillDesc.text = SkillStringManager.SkillString(skillData, invenCreatureData != null ? invenCreatureData.instanceId : -1, level);
		OpenWindow();
	}

	private void OnCloseButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		// The window is already closed when OnCloseEvent subscribers run.
		CloseWindow();
		if (OnCloseEvent != null)
			OnCloseEvent();
	}
}
