/*
 * A clickable skill icon. UpdateDisplay binds a skill and its slot index and shows the skill's
 * name, and separate calls toggle the level label and the select, impossible and level-up markers.
 * A click raises OnSkillIConClickEvent with the icon itself, so a listener can read curSkillData
 * and curIndex. The click handler is hooked in Awake and unhooked in OnDestroy.
 */
using UnityEngine;

public class CreatureSkillIcon : MonoBehaviour
{
	public delegate void OnSkillIconClickHandler(CreatureSkillIcon icon);
	public event OnSkillIconClickHandler OnSkillIConClickEvent;

	[SerializeField] private UILabel uiSkillName;
	[SerializeField] private UILabel uiLevel;
	[SerializeField] private GameObject uiSelect;
	[SerializeField] private GameObject uiImpossible;
	[SerializeField] private GameObject uiLevelUp;

	private SkillData _curSkillData;
	private int _curIndex = -1;

	public SkillData curSkillData
	{
		get { return _curSkillData; }
	}

	public int curIndex
	{
		get { return _curIndex; }
	}

	void Awake()
	{
		UIEventListener.Get(gameObject).onClick += OnIconPressed;
	}

	void OnDestroy()
	{
		UIEventListener.Get(gameObject).onClick -= OnIconPressed;
	}

	public void UpdateDisplay(SkillData skillData, int index)
	{
		_curSkillData = skillData;
		_curIndex = index;
		uiSkillName.text = skillData != null ? skillData.skillName : string.Empty;
	}

	/// <summary>Shows the level out of the highest; -1 hides the label.</summary>
	public void UpdateLevel(int level, int maxLevel)
	{
		// Only visibility depends on level; the text is written even when the label is hidden.
		uiLevel.gameObject.SetActive(level >= 0);
		uiLevel.text = string.Format("{0}/{1}", level, maxLevel);
	}

	public void UpdateDisplayAtSelect(bool isSelect)
	{
		uiSelect.SetActive(isSelect);
	}

	public void UpdateDisplayAtImpossible(bool isImpossible)
	{
		uiImpossible.SetActive(isImpossible);
	}

	public void UpdatePossibleLevelUP(bool isPossible)
	{
		uiLevelUp.SetActive(isPossible);
	}

	private void OnIconPressed(GameObject go)
	{
		// With no subscriber, a click does nothing.
		if (OnSkillIConClickEvent != null)
			OnSkillIConClickEvent(this);
	}
}
