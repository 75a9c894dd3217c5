/// <summary>The laboratory's top bar (WindowType.LaborartoryTopMenu).</summary>
public class LaboratoryTopInfoGUI : TopInfoGUI
{
}
