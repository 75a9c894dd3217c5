using UnityEngine;

namespace AnimationOrTween
{
/// <summary>
/// Direction that the tween should play.
/// </summary>

public enum Direction
{
	/// <summary>
	/// Values are signed so that Reverse and Forward are opposites with 0 between them.
	/// </summary>
	Reverse = -1,
	Toggle = 0,
	Forward = 1,
}

/// <summary>
/// Condition by which objects should be disabled automatically.
/// </summary>

public enum DisableCondition
{
	/// <summary>
	/// Matches Direction: -1 follows the reverse run, 1 the forward run, 0 means never disable.
	/// </summary>
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
}

/// <summary>
/// Condition by which objects should be enabled automatically.
/// </summary>

public enum EnableCondition
{
	/// <summary>
	/// Zero, the default, means no automatic enable.
	/// </summary>
	DoNothing = 0,
	EnableThenPlay = 1,
}

}// namespace AnimationOrTween
