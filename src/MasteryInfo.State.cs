/// <summary>
/// The kind of a learned mastery, which RESET_MASTERY resets by (battle or support).
/// </summary>
public partial class MasteryInfo
{
	public LordMasteryType mastery_type = LordMasteryType.None;
}
