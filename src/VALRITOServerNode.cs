/// <summary>
/// None is -1 and Global 0 through Japan 4; MaxNum 5 counts them.
/// </summary>
public enum VALRITOServerNode
{
	None = -1,
	Global,
	Asia,
	Korea,
	Frontier,
	Japan,
	MaxNum
}
