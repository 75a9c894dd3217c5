/// <summary>
/// The results of the last growth of each kind, kept for the result screens: what the handler
/// records before it applies the reply (the Post... snapshot, costs, materials) and after
/// (the Current... snapshot). One object per kind for the session; each new growth refills it.
/// </summary>
public class ItemTransfromResultContainer
{
	private static ItemTransfromResultContainer _instance;

	public static ItemTransfromResultContainer instance
	{
		get { return _instance ?? (_instance = new ItemTransfromResultContainer()); }
	}

	public readonly CreatureEXPResult creatureEXPResult = new CreatureEXPResult();
	public readonly CreatureRebirthResult creatureRebirthResult = new CreatureRebirthResult();
	public readonly CreatureUpgradeResult creatureUpgradeResult = new CreatureUpgradeResult();
	public readonly EquipmentGradeUPResult equipmentGradeUPResult = new EquipmentGradeUPResult();
	public readonly EquipmentSmeltResult equipmentSmeltResult = new EquipmentSmeltResult();
	public readonly EquipmentOptionChangeResult equipmentOptionChangeResult = new EquipmentOptionChangeResult();
	public readonly EquipmentDisAssemblyResult equipmentDisAssemblyResult = new EquipmentDisAssemblyResult();
	public readonly EquipmentTranscendResult equipmentTranscendResult = new EquipmentTranscendResult();
}
