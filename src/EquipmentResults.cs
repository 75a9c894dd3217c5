using System.Collections.Generic;

/// <summary>
/// An enchant (grade-up): the piece before (SetPostBaseEquipment, a snapshot) and after
/// (SetCurrentBaseEquipment), the gold it cost and the pieces spent.
/// </summary>
public class EquipmentGradeUPResult
{
	private readonly List<InventoryEquipmentData> _materialEquipments = new List<InventoryEquipmentData>();

	public ResultType resultType = ResultType.None;
	public int costGold = 0;
	public InventoryEquipmentData postBaseEquipment = null;
	public InventoryEquipmentData currentBaseEquipment = null;

	public List<InventoryEquipmentData> materialEquipments { get { return _materialEquipments; } }

	public void SetPostBaseEquipment(InventoryEquipmentData equipment)
	{
		_materialEquipments.Clear();
		postBaseEquipment = equipment != null ? equipment.Snapshot() : null;
	}

	public void SetCurrentBaseEquipment(InventoryEquipmentData equipment)
	{
		currentBaseEquipment = equipment != null ? equipment.Snapshot() : null;
	}

	/// <summary>
	/// A piece spent, by instance id, looked up before the inventory lets it go.
	/// </summary>
	public void AddMaterialEquipment(long instanceId)
	{
		InventoryEquipmentData equipment = InventoryEquipmentManager.instance.GetItem(instanceId);
		if (equipment != null)
			_materialEquipments.Add(equipment);
	}
}

/// <summary>
/// A smelt: the piece before (a snapshot) and the piece itself, which the reply then changes in
/// place (the handler sets both before it applies the reply), the gold it cost and the metal spent
/// (item id and count).
/// </summary>
public class EquipmentSmeltResult
{
	public ResultType resultType = ResultType.None;
	public int costGold = 0;
	public int meterialItemDataID = -1;
	public int meterialItemCount = 0;
	public InventoryEquipmentData postBaseEquipment = null;
	public InventoryEquipmentData currentBaseEquipment = null;

	public void SetPostBaseEquipment(InventoryEquipmentData equipment)
	{
		postBaseEquipment = equipment != null ? equipment.Snapshot() : null;
	}

	public void SetCurrentBaseEquipment(InventoryEquipmentData equipment)
	{
		currentBaseEquipment = equipment;
	}
}

public class EquipmentOptionChangeResult
{
	public ResultType resultType = ResultType.None;
	public int costStone = 0;
	public InventoryEquipmentData postBaseEquipment = null;

	public void SetPostBaseEquipment(InventoryEquipmentData equipment)
	{
		postBaseEquipment = equipment != null ? equipment.Snapshot() : null;
	}
}

/// <summary>
/// A disassembly or alchemy: the pieces taken apart, the pieces it gave (instance ids) and the set
/// piece the alchemy made.
/// </summary>
public class EquipmentDisAssemblyResult
{
	private readonly List<DisassembleReward> _disAssemblyRewards = new List<DisassembleReward>();
	private readonly List<long> _rewardEquipments = new List<long>();

	public ResultType resultType = ResultType.None;
	public long setModEquipInstanceID = -1;

	public List<DisassembleReward> disAssemblyRewards { get { return _disAssemblyRewards; } }
	public List<long> rewardEquipments { get { return _rewardEquipments; } }

	public void SetDisAssemblyReward(List<DisassembleReward> rewards)
	{
		_disAssemblyRewards.Clear();
		_rewardEquipments.Clear();
		setModEquipInstanceID = -1;
		if (rewards != null)
			_disAssemblyRewards.AddRange(rewards);
	}

	public void AddRewardEquipment(long instanceId)
	{
		_rewardEquipments.Add(instanceId);
	}
}

/// <summary>
/// A transcend: the piece transcended and its material, another piece (its table row and enchant
/// count) or an item (its id).
/// </summary>
public class EquipmentTranscendResult
{
	public InventoryEquipmentData baseEquipment = null;
	public TranscendEquipMaterialType materialType = TranscendEquipMaterialType.Equip;
	public EquipTable materialEquipment = null;
	public int materialEnchantCount = 0;
	public int materialItemID = -1;

	public void SetBaseEquipment(InventoryEquipmentData equipment)
	{
		baseEquipment = equipment != null ? equipment.Snapshot() : null;
	}

	public void SetMaterial(EquipTable equipment, int enchantCount)
	{
		materialType = TranscendEquipMaterialType.Equip;
		materialEquipment = equipment;
		materialEnchantCount = enchantCount;
		materialItemID = -1;
	}

	public void SetMaterial(int itemID)
	{
		materialType = TranscendEquipMaterialType.Item;
		materialEquipment = null;
		materialEnchantCount = 0;
		materialItemID = itemID;
	}
}
