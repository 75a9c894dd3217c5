using UnityEngine;

/// <summary>
/// What a unit shows on the map: the tile it stands on and its head-up display (the child object
/// "hud" of the unit, null when the prefab has none).
/// </summary>
public class CharacterAsset
{
	public CharacterAsset(Character owner)
	{
		this.owner = owner;
		if (owner != null)
			hud = owner.transform.Find("hud");
	}

	public Character owner { get; private set; }

	public GameMapTile tile;

	public Transform hud { get; private set; }
}
