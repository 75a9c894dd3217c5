using UnityEngine;

/// <summary>
/// GameRule's rules of the equipment screen: whether a piece may be enchanted, smelted or have its
/// options changed (with the message that tells why not), what a transcend may use, who may wear a
/// piece, and a set's precondition on its wearer.
/// </summary>
public partial class GameRule : MonoBehaviour
{
	/// <summary>
	/// The piece may be enchanted once more: it is held, its enchant count is below the maximum its
	/// smelting allows, the enchant table has the step for its grade, and the lord has that step's gold.
	/// </summary>
	public static bool CanEquipmentEnchantUP(long equipInstanceID, out string disableString)
	{
		InventoryEquipmentData equip = GetHeldEquipment(equipInstanceID, out disableString);
		if (equip == null)
			return false;

		if (equip.enchantCount >= equip.maxEnchantCount)
		{
			ClientMessage message = equip.maxEnchantCount < InventoryEquipmentData.MaxNormalEnchantCount
				? ClientMessage.EquipEnchantNeedSmelt : ClientMessage.EquipEnchantMax;
			disableString = StringTableManager.GetString(message);
			return false;
		}

		int cost = 0;
		EquipSuccessProbabilityManager table = EquipSuccessProbabilityManager.instance;
		if (table == null || table.GetEquipUpradeTable(equip.enchantCount, equip.data.equipGrade, out cost) == null)
		{
			disableString = StringTableManager.GetString(ClientMessage.EquipEnchantMax);
			return false;
		}

		if (LordUserManager.instance.lordUser.gold < cost)
		{
			disableString = StringTableManager.GetString(ClientMessage.NotEnoughGold);
			return false;
		}

		return true;
	}

	/// <summary>
	/// The piece may be smelted: it is held, its enchant maximum is below the normal maximum, and the
	/// lord has smelt material.
	/// </summary>
	public static bool CanEquipmentSmelt(long equipInstanceID, out string disableString)
	{
		InventoryEquipmentData equip = GetHeldEquipment(equipInstanceID, out disableString);
		if (equip == null)
			return false;

		if (equip.maxEnchantCount >= InventoryEquipmentData.MaxNormalEnchantCount)
		{
			disableString = StringTableManager.GetString(ClientMessage.EquipSmeltMax);
			return false;
		}

		if (InventoryItemManager.instance.GetItemCount(ItemFunctionType.SmeltMaterial) <= 0)
		{
			disableString = StringTableManager.GetString(ClientMessage.NotEnoughSmeltMaterial);
			return false;
		}

		return true;
	}

	/// <summary>
	/// The piece's options may be changed: it is held, it has options, and the lord has an option
	/// change stone.
	/// </summary>
	public static bool CanEquipmentChangeOption(long equipInstanceID, out string disableString)
	{
		InventoryEquipmentData equip = GetHeldEquipment(equipInstanceID, out disableString);
		if (equip == null)
			return false;

		if (equip.options.Count == 0)
		{
			disableString = StringTableManager.GetString(ClientMessage.EquipNoOption);
			return false;
		}

		if (InventoryItemManager.instance.GetItemCount(ItemFunctionType.OptionChangeStone) <= 0)
		{
			disableString = StringTableManager.GetString(ClientMessage.NotEnoughOptionChangeStone);
			return false;
		}

		return true;
	}

	/// <summary>
	/// The material may be spent to transcend the base: another piece of the same equipment that no
	/// hero wears. isShowMessage tells the player why not.
	/// </summary>
	public static bool CanEquipmentTranscendMaterial(InventoryEquipmentData baseEquip, InventoryEquipmentData material, bool isShowMessage)
	{
		bool isEnable = baseEquip != null && material != null
			&& baseEquip.instanceId != material.instanceId
			&& baseEquip.dataId == material.dataId
			&& !material.isWeared();

		if (!isEnable && isShowMessage)
			AlarmManager.instance.AlarmClientMessage(ClientMessage.EquipTranscendMaterialNotMatch);

		return isEnable;
	}

	/// <summary>
	/// The hero may wear the piece: his grade reaches the piece's.
	/// </summary>
	public static bool CanWeared(InventoryEquipmentData equip, InventoryCreatureData creature)
	{
		if (equip == null || equip.data == null || creature == null)
			return false;

		return creature.grade >= equip.data.equipGrade;
	}

	/// <summary>
	/// The hero passes a set's precondition on its wearer: being a creature (any grade of it, the id in
	/// value) or of a job. The set's other conditions are of the battle and are checked there.
	/// </summary>
	public static bool IsPreconditionPassedForBonusEffect(InventoryCreatureData creature, EffectConditionType conditionType, int value)
	{
		if (creature == null)
			return false;

		switch (conditionType)
		{
			case EffectConditionType.CasterCreature:
				return IsSameCreature(creature.dataId, value);
			case EffectConditionType.CasterJobTypeIsRock:
				return GetCreatureNumbering(creature.dataId).jobType == JobType.Rock;
			case EffectConditionType.CasterJobTypeIsScissors:
				return GetCreatureNumbering(creature.dataId).jobType == JobType.Scissors;
			case EffectConditionType.CasterJobTypeIsPaper:
				return GetCreatureNumbering(creature.dataId).jobType == JobType.Paper;
		}
		return true;
	}

	private static InventoryEquipmentData GetHeldEquipment(long equipInstanceID, out string disableString)
	{
		disableString = string.Empty;
		InventoryEquipmentData equip = InventoryEquipmentManager.instance.GetItem(equipInstanceID);
		if (equip == null || equip.data == null)
		{
			disableString = StringTableManager.GetString(ClientMessage.NotFoundEquipment);
			return null;
		}
		return equip;
	}
}
