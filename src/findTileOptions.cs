/*
 * Byte-sized modes for finding tiles: movement, skill effect, target collection, range update.
 */
using UnityEngine;

public enum findTileOptions : byte
{
	moveRangeTiles = 0,
	skillEffectRangeTiles = 1,
	collectTargetTiles = 2,
	updateRangeTiles = 3,
}
