using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One side of a battle: its units, in the order they joined (GameStage.allCamps holds them all).
/// </summary>
public class Camp : IEnumerable<Character>
{
	private readonly List<Character> _members = new List<Character>();

	public Camp(GameCampType campType)
	{
		this.campType = campType;
	}

	public GameCampType campType { get; private set; }

	public void Remove(Character member)
	{
		_members.Remove(member);
	}

	/// <summary>
	/// Whether the caster's attack on the target can be a co-operative one: another living unit of
	/// the camp, one that can co-operate (its creature's coopertaion), is an opponent of the target
	/// too.
	/// </summary>
	public bool CanCoopPlayInCamp(Character caster, Character castTarget)
	{
		if (castTarget == null)
			return false;

		foreach (Character member in _members)
		{
			if (member == null || member == caster)
				continue;
			if (member.stats == null || member.stats.IsDead())
				continue;
			if (member.data == null || member.data.cdata == null || member.data.cdata.coopertaion == 0)
				continue;
			if (member.IsOpponent(castTarget))
				return true;
		}
		return false;
	}

	public IEnumerator<Character> GetEnumerator()
	{
		// A copy, so that a unit may leave the camp while the camp is walked.
		return new List<Character>(_members).GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
