/// <summary>
/// A lord's data (LordUserManager.instance.lordData for the player's own lord). LordData.cs holds the
/// lord enums; the lord's level, points, costume and the rest come with the network issue.
/// </summary>
public class LordData
{
	private readonly LordMasteryPower _lordMasteryPower = new LordMasteryPower();

	/// <summary>
	/// One container for the lord's life; the mastery code refills it (Create, UpdateActiveMastery).
	/// </summary>
	public LordMasteryPower lordMasteryPower { get { return _lordMasteryPower; } }
}
