/// <summary>
/// Ad placement at the top or bottom; TOP is the default value 0.
/// </summary>
public enum iAdGravity
{
	TOP,
	BOTTOM,
}
