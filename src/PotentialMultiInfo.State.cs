using System.Collections.Generic;

/// <summary>
/// The ten candidates of a ten-times potential reroll, in the order the server rolled them
/// (PotentialData.CopyPotential(info, i) reads the i-th).
/// </summary>
public partial class PotentialMultiInfo
{
	public List<PotentialInfo> potentials;
}
