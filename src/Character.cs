using UnityEngine;

/// <summary>
/// A unit on the battle map (Player, Monster, Npc derive from it). Its data holds the battle data
/// of the creature it plays; the battle issue brings in the rest (stats, effects, assets, ...).
/// </summary>
public class Character : MonoBehaviour
{
	/// <summary>
	/// Set by the derived class when it is initialised (Npc.Init assigns an NpcDataContainer).
	/// </summary>
	public CreatureDataContainer data { get; protected set; }
}
