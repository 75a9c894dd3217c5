/// <summary>
/// A TopInfoGUI that adds nothing; all its behavior comes from the base.
/// </summary>
public class LaboratoryTopInfoGUI : TopInfoGUI
{
}
