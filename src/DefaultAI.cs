/// <summary>
/// The plain ai of a unit (Character.ai): once the game has started, on the unit's turn
/// (Execute) it attacks the nearest living opponent on the map.
/// </summary>
public class DefaultAI
{
	public DefaultAI(Character owner)
	{
		this.owner = owner;
	}

	public Character owner { get; private set; }

	public bool isStarted { get; private set; }

	public Character target { get; private set; }

	public virtual void StartGame()
	{
		isStarted = true;
		target = null;
	}

	public virtual void Execute()
	{
		if (!isStarted || owner.stats == null || owner.stats.IsDead())
			return;

		target = FindNearestOpponent();
		if (target != null)
			owner.states.PushToBack<AttackState>(this, new object[] { target });
	}

	private Character FindNearestOpponent()
	{
		if (GameStage.instance == null)
			return null;

		Character nearest = null;
		int nearestDistance = int.MaxValue;
		foreach (Camp camp in GameStage.instance.allCamps)
		{
			foreach (Character member in camp)
			{
				if (!owner.IsOpponent(member) || member.stats == null || member.stats.IsDead())
					continue;

				int distance = 0;
				if (owner.assets != null && owner.assets.tile != null && member.assets != null && member.assets.tile != null)
					distance = owner.assets.tile.GetDistance(member.assets.tile);
				if (nearest == null || distance < nearestDistance)
				{
					nearest = member;
					nearestDistance = distance;
				}
			}
		}
		return nearest;
	}
}
