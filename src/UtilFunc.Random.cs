public static partial class UtilFunc
{
	/// <summary>
	/// A random whole number from min to max, both included.
	/// </summary>
	public static int RandomRange(int min, int max)
	{
		return UnityEngine.Random.Range(min, max + 1);
	}
}
