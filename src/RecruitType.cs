/// <summary>
/// None is -1, so the default value 0 is Scenario, not None.
/// </summary>
public enum RecruitType
{
	None = -1,
	Scenario,
	DNA,
	Expedition
}
