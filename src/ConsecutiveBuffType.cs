/// <summary>
/// The kind of streak a consecutive buff rewards; the consecutive buff table stores it as an int in
/// its buffType column. No first-commit file names a kind yet, so only the default is named here.
/// </summary>
public enum ConsecutiveBuffType : int
{
	None = 0,
}
