/*
 * Bit flags for obstacle kinds; All, int.MaxValue, sets every bit except the sign.
 */
using System;

[FlagsAttribute]
public enum ObstacleFlag
{
	None			= 0,
    Finder          = 0x01,

	Target			= 0x02,
	MapObjectOnTargetTile = 0x04,

	Ally			= 0x08,
	Opponent		= 0x10,
	MapObject		= 0x20,
	MapItem			= 0x40,

	All				= int.MaxValue
}
