using System.Collections.Generic;

public class AIManager
{
	static AIManager _instance;

	public static AIManager instance { get { return _instance ?? (_instance = new AIManager()); } }

	/// <summary>
	/// The units a cast of the skill reaches: those whose tile lies within the skill's effect range
	/// (in tiles) of the cast target's tile (the caster's when there is no target). With
	/// isIncludeCastTarget the cast target is among them wherever it stands; with isOnlyAffectable
	/// only units that one of the skill's effects is for are kept.
	/// </summary>
	public List<Character> FindMembersInSkillEffectRange(Character caster, GameMapTile casterTile, Skill skill, Character castTarget, bool isIncludeCastTarget, bool isOnlyAffectable)
	{
		List<Character> members = new List<Character>();
		GameMapTile centre = (castTarget != null && castTarget.assets != null && castTarget.assets.tile != null) ? castTarget.assets.tile : casterTile;
		int range = skill.data == null ? 0 : skill.data.skillEffectRange;

		if (isIncludeCastTarget && castTarget != null)
			members.Add(castTarget);

		if (GameStage.instance != null && centre != null)
		{
			foreach (Camp camp in GameStage.instance.allCamps)
			{
				foreach (Character member in camp)
				{
					if (members.Contains(member) || member.assets == null || member.assets.tile == null)
						continue;
					if (centre.GetDistance(member.assets.tile) <= range)
						members.Add(member);
				}
			}
		}

		if (isOnlyAffectable)
		{
			members.RemoveAll(member => member != castTarget && !IsAffectable(caster, skill, castTarget, member));
		}
		return members;
	}

	private static bool IsAffectable(Character caster, Skill skill, Character castTarget, Character member)
	{
		foreach (SkillEffectTable effect in skill.effectData)
		{
			if (effect != null && effect.IsProperSkillEffectTargetType(caster, skill, castTarget, member))
				return true;
		}
		return false;
	}
}
