/// <summary>
/// Plain data holder for a uuid string and two short values.
/// </summary>
public class LordConnectionInfo
{
	public string uuid;
	public short last_zone;
	public short auth_type;
}
