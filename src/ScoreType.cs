/*
 * Flags enum of single bits from 1 to 0x80, so NormalKill|LordSkill is 0x90.
 */
using System;

[Flags]
public enum ScoreType
{
	None = 0,
	Topography = 1,
	Cooperation = 2,
	Direction = 4,
	Synastry = 8,
	NormalKill = 0x10,
	OverKill = 0x20,
	OneKill = 0x40,
	LordSkill = 0x80
}
