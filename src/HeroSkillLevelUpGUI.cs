using UnityEngine;

/// <summary>
/// The skill level-up popup: the skill, its level and the next, and the hero's genes against what the level
/// takes. Its level-up button ("LevelUp") asks the server when GameRule.IsEnableSkillLevelUp allows, else
/// shows why; the close button or the back key closes it.
/// </summary>
public class HeroSkillLevelUpGUI : PopupGUI
{
	[SerializeField] private UILabel uiSkillName;
	[SerializeField] private UILabel uiLevel;
	[SerializeField] private UILabel uiGeneCount;
	[SerializeField] private UIButton uiLevelUpButton;

	private InventoryCreatureData invenCreatureData;
	private SkillData originalSkillData;
	private SkillData linkedSkillData;

	protected override void Awake()
	{
		base.Awake();
		UIEventListener.Get(uiLevelUpButton.gameObject).onClick += OnLevelUpButtonPressed;
	}

	protected override void OnDestroy()
	{
		if (uiLevelUpButton != null)
			UIEventListener.Get(uiLevelUpButton.gameObject).onClick -= OnLevelUpButtonPressed;
		base.OnDestroy();
	}

	/// <summary>
	/// The hero and its skill: the original skill is the one levelled, the linked one gives the texts.
	/// </summary>
	public void SetSkill(InventoryCreatureData creature, SkillData original, SkillData linked)
	{
		invenCreatureData = creature;
		originalSkillData = original;
		linkedSkillData = linked;

		byte level = GameRule.instance.GetSkillLevel(original, creature);
		SkillLevelTable levelTable = SkillLevelTableManager.GetData(original.skillId);
		GeneData gene = GeneDataManager.instance.GetGeneData(GameRule.GetCreatureID(creature.dataId, 1));

		uiSkillName.text = linked.skillName;
		uiLevel.text = string.Format(StringTableManager.GetString(UIText.LvPlusValue), level) + " > "
			+ string.Format(StringTableManager.GetString(UIText.LvPlusValue), level + 1);
		uiGeneCount.text = string.Format("{0}/{1}", gene != null ? gene.haveCount : 0,
			SkillLevelTableManager.instance.GetNeedGeneCount(levelTable, level));
	}

	private void OnLevelUpButtonPressed(GameObject go)
	{
		byte level = GameRule.instance.GetSkillLevel(originalSkillData, invenCreatureData);
		SkillLevelTable levelTable = SkillLevelTableManager.GetData(originalSkillData.skillId);

		bool isSkill;
		if (!GameRule.instance.IsEnableSkillLevelUp(invenCreatureData, originalSkillData, levelTable, level, true, out isSkill, true))
		{
			SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
			return;
		}

		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		NetworkManager.instance.SendSkillLevelupCreature(GameRule.GetCreatureID(invenCreatureData.dataId, 1), originalSkillData.skillId);
		CloseWindow();
	}
}
