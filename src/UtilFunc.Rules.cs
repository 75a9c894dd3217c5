using System;

/// <summary>
/// The helper the battle rules clamp their values with (GameRule: the camera size between its zoom
/// limits, a cast's power at least its smallest unit).
/// </summary>
public static partial class UtilFunc
{
	public static T MinMax<T>(T min, T value, T max) where T : IComparable<T>
	{
		if (value.CompareTo(min) < 0)
			return min;
		if (value.CompareTo(max) > 0)
			return max;
		return value;
	}
}
