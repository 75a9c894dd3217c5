/*
 * Plain value pairing a movement speed with an IsCamera flag, copied whenever it is assigned.
 */
using UnityEngine;

public struct movestateinfo
{
	public float movespeed;
	public bool IsCamera;
}
