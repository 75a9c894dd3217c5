/// <summary>
/// Holds a count and a code, with the code defaulting to -1.
/// </summary>
public class EventCoin
{
	public int ecoin_count;
	public int ecoin_code = -1;
}
