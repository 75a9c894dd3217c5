/// <summary>
/// A hero of the player on the battle map.
/// </summary>
public class Player : Character
{
	protected override void Awake()
	{
		base.Awake();
		characterType = CharacterType.Player;
	}
}
