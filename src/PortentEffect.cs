/*
 * Groups effect and tile names, a turn count, two flags, an offset and a scale.
 */
using UnityEngine;

public struct PortentEffect
{
	public string effectName;

	public string mapTileName;

	public int beforeOccurTurn;

	public bool isCameraMove;

	public bool isRepeatEffect;

	public Vector3 adjustPos;

	public float adjustScale;
}
