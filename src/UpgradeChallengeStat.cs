/*
 * Byte-sized stat kinds, with NONE as 0 and the stats numbered 1 to 10.
 */
using UnityEngine;

public enum UpgradeChallengeStat : byte
{
	NONE = 0,
	AP = 1,
	MP_REGEN = 2,
	MOVE_POINT = 3,
	DR = 4,
	DGR = 5,
	MASTERY = 6,
	CR = 7,
	HR = 8,
	CAR = 9,
	CADR = 10,
}
