/// <summary>
/// The battle data of a Character (Character.data). lordType tells which lord the creature fights
/// for, so that GameRule.GetProperLordData finds the lord whose mastery applies to it.
/// </summary>
public partial class CreatureDataContainer
{
	private LordType _lordType = LordType.None;

	public LordType lordType
	{
		get
		{
			return _lordType;
		}
		set
		{
			_lordType = value;
		}
	}
}
