using UnityEngine;
using System;

/// <summary>
/// Tile Flags.
/// </summary>
[Flags]
public enum tk2dTileFlags
{
	/// <summary>
	/// No flags
	/// </summary>
	None = 0,
	/// <summary>
	/// Flip along X axis (normal)
	/// </summary>
	FlipX = 1 << 24,
	/// <summary>
	/// Flip along Y axis (up vector)
	/// </summary>
	FlipY = 1 << 25,
	/// <summary>
	/// Rotate clockwise once
	/// </summary>
	Rot90 = 1 << 26, 
}
