using UnityEngine;

/// <summary>
/// The widgets the hero screens copy: a skill's icon and the stat rise of a result.
/// </summary>
public partial class WidgetGUIPrefabs
{
	[SerializeField] private CreatureSkillIcon _creatureSkillIconPrefab;
	[SerializeField] private StatRiseDirect _statRiseDirect;

	public CreatureSkillIcon creatureSkillIconPrefab
	{
		get { return _creatureSkillIconPrefab; }
	}

	public StatRiseDirect statRiseDirect
	{
		get { return _statRiseDirect; }
	}
}
