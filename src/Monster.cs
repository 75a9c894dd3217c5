/// <summary>
/// A monster on the battle map: a creature of the monster table (its mdata tells a boss).
/// </summary>
public class Monster : Character
{
	protected override void Awake()
	{
		base.Awake();
		characterType = CharacterType.Monster;
	}

	/// <summary>
	/// Sets the monster up for its monster row and the creature that row names.
	/// </summary>
	public void Init(MonsterData monsterData)
	{
		Init(CreatureDataManager.GetData(monsterData.creatureid));
		if (data != null)
			data.mdata = monsterData;
	}
}
