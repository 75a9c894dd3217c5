using UnityEngine;

/// <summary>
/// A monster's portrait: the icon of the creature whose look it takes, and a boss mark that shows for a boss
/// (MonsterData.boss 100, as the damage rule reads it) unless UpdateDisplayAtBoss says otherwise. The monster
/// table has no level, so the level label stays hidden until UpdateDisplayAtLevel gives one.
/// </summary>
public class PortraitIconAsMonster : PortraitIconBase
{
	[SerializeField] private GameObject uiBossMark;

	private const int BossValue = 100;

	public void UpdateDisplay(MonsterData monsterData)
	{
		CreatureData creatureData = CreatureDataManager.GetData(monsterData.creatureid);
		ShowIcon(AtlasType.PlayerIcon, creatureData != null ? creatureData.creatureIcon : null);
		ShowLevel(0);
		UpdateDisplayAtBoss(monsterData.boss == BossValue);
	}

	public void UpdateDisplayAtBoss(bool isBoss)
	{
		uiBossMark.SetActive(isBoss);
	}
}
