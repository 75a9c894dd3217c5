/// <summary>
/// The lord's chat permission (-100 a game master); -1 when the reply did not carry it.
/// </summary>
public partial class LordInfo
{
	public short user_permission = -1;
}

public partial class LordInfo
{
	public int max_monster_slot = -1;
	public int max_equipment_slot = -1;
}
