/// <summary>
/// Resource kinds, Mana 0 or HP 1, with None as 2.
/// </summary>
public enum ManaType
{
	Mana,
	HP,
	
	None
}
