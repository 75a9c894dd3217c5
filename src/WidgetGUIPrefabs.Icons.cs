using UnityEngine;

/// <summary>
/// The icon widgets the lists copy: a monster's portrait, a reward's icon, and the item-sized icon whose place
/// and scale the shop rows give their reward icons.
/// </summary>
public partial class WidgetGUIPrefabs
{
	[SerializeField] private PortraitIconAsMonster _monsterIconPrefab;
	[SerializeField] private RewardIcon _rewardIconPrefab;
	[SerializeField] private PortraitIconAsItem _itemIconPrefab;

	public PortraitIconAsMonster monsterIconPrefab
	{
		get { return _monsterIconPrefab; }
	}

	public RewardIcon rewardIconPrefab
	{
		get { return _rewardIconPrefab; }
	}

	public PortraitIconAsItem itemIconPrefab
	{
		get { return _itemIconPrefab; }
	}
}
