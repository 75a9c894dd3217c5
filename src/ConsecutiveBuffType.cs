/// <summary>
/// The kind of streak a consecutive buff rewards; the consecutive buff table stores it as an int in
/// its buffType column.
/// </summary>
public enum ConsecutiveBuffType : int
{
	None = 0,
}
