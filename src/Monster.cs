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
}
