using UnityEngine;

/// <summary>
/// The tiles a skill reaches, by target kind (SkillTargetKindType: where it attacks and where its effect
/// falls): each kind's tile shows the range shape (RangeType) as its sprite and the range's size.
/// </summary>
public class SkillRangeUsedTileIconGUI : MonoBehaviour
{
	[SerializeField] private UISprite[] uiRangeTiles = new UISprite[(int)SkillTargetKindType.Max];
	[SerializeField] private UILabel[] uiRangeSizes = new UILabel[(int)SkillTargetKindType.Max];

	public void CreateSkilRangeTiles()
	{
		for (int i = 0; i < uiRangeTiles.Length; ++i)
			uiRangeTiles[i].gameObject.SetActive(true);
	}

	public void ShowSkillTargetTile(SkillTargetKindType kind, RangeType rangeType, int range)
	{
		uiRangeTiles[(int)kind].spriteName = rangeType.ToString();
		uiRangeSizes[(int)kind].text = range.ToString();
	}
}
