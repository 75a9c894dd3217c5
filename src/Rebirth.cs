/// <summary>
/// Pairs a crs_code string with a now_grade integer as public fields.
/// </summary>
public struct Rebirth
{
	public string crs_code;

	public int now_grade;
}
