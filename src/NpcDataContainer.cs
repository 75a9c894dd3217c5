/// <summary>
/// The battle data of an Npc: the creature of its record, fighting for no lord.
/// </summary>
public class NpcDataContainer : CreatureDataContainer
{
	public NpcDataContainer(Character owner, CreatureData odata)
		: base(odata)
	{
		this.owner = owner;
		lordType = LordType.None;
	}

	public Character owner { get; private set; }
}
