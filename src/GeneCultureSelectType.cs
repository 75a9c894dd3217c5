/// <summary>
/// How a gene culture picks its hero (the laboratory culture table's type column, an int): a random
/// hero or one the player selects (UIText LaboratoryGeneCultureRandomHero/SelectiveHero). None is
/// what LaboratoryCultureManager.GetType gives for an item no row names.
/// </summary>
public enum GeneCultureSelectType : int
{
	None = 0,
	Random,
}
