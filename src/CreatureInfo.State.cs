using System.Collections.Generic;

/// <summary>
/// The parts of an owned hero the inventory keeps beyond its level and experience: the level of
/// each skill slot (0 to 4) and its potential slots.
/// </summary>
public partial class CreatureInfo
{
	public List<int> skill_levels;
	public List<PotentialInfo> potentials;
}
