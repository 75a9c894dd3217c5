using System;

/// <summary>
/// The helper the battle rules clamp their values with (GameRule: the camera size between its zoom
/// limits, a cast's power at least its smallest unit).
/// </summary>
public static partial class UtilFunc
{
	/// <summary>
	/// The value kept between min and max: min when it is below min, max when it is above max, the
	/// value itself otherwise. Its arguments come in the order of the range: MinMax(0, 5, 3) is 3.
	/// </summary>
	public static T MinMax<T>(T min, T value, T max) where T : IComparable<T>
	{
		if (value.CompareTo(min) < 0)
			return min;
		if (value.CompareTo(max) > 0)
			return max;
		return value;
	}
}
