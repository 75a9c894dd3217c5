/*
 * Holds a unit's map tile and its "hud" child, found once at construction.
 */
using UnityEngine;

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
