/*
 * Decides whether an equipment piece may be enchanted, smelted, given new options, used as
 * transcend material or worn, and whether a hero meets a set bonus precondition. The three checks
 * taking an instance id first look the piece up through GetHeldEquipment, which sets
 * disableString. Each check then stops at the first condition that fails and puts that condition's
 * message text in disableString. Callers get true with an empty string, or false with the reason
 * to show.
 */
using UnityEngine;

public partial class GameRule : MonoBehaviour
{
	public static bool CanEquipmentEnchantUP(long equipInstanceID, out string disableString)
	{
		InventoryEquipmentData equip = GetHeldEquipment(equipInstanceID, out disableString);
		if (equip == null)
			return false;

		if (equip.enchantCount >= equip.maxEnchantCount)
		{
			// A cap below MaxNormalEnchantCount can still be raised by smelting (CanEquipmentSmelt
			// allows it only then), so the message points to smelting rather than to the maximum.
			ClientMessage message = equip.maxEnchantCount < InventoryEquipmentData.MaxNormalEnchantCount
				? ClientMessage.EquipEnchantNeedSmelt : ClientMessage.EquipEnchantMax;
			disableString = StringTableManager.GetString(message);
			return false;
		}

		int cost = 0;
		EquipSuccessProbabilityManager table = EquipSuccessProbabilityManager.instance;
		// Having no table, or no upgrade row for this enchant count and grade, counts as the
		// maximum reached; cost comes only from that row's lookup.
		if (table == null || table.GetEquipUpradeTable(equip.enchantCount, equip.data.equipGrade, out cost) == null)
		{
			disableString = StringTableManager.GetString(ClientMessage.EquipEnchantMax);
			return false;
		}

		// The lord's gold must cover the row's cost. For example, 900 gold against a cost of 1000
		// fails.
		if (LordUserManager.instance.lordUser.gold < cost)
		{
			disableString = StringTableManager.GetString(ClientMessage.NotEnoughGold);
			return false;
		}

		return true;
	}

	public static bool CanEquipmentSmelt(long equipInstanceID, out string disableString)
	{
		InventoryEquipmentData equip = GetHeldEquipment(equipInstanceID, out disableString);
		if (equip == null)
			return false;

		// Smelting is possible only while the cap is below the normal enchant limit.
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

	public static bool CanEquipmentTranscendMaterial(InventoryEquipmentData baseEquip, InventoryEquipmentData material, bool isShowMessage)
	{
		// The material must be a separate instance of the same equipment data and must not be
		// worn. A null piece on either side fails the check.
		bool isEnable = baseEquip != null && material != null
			&& baseEquip.instanceId != material.instanceId
			&& baseEquip.dataId == material.dataId
			&& !material.isWeared();

		// The alarm shows only when the caller asks for it; the result is the same either way.
		if (!isEnable && isShowMessage)
			AlarmManager.instance.AlarmClientMessage(ClientMessage.EquipTranscendMaterialNotMatch);

		return isEnable;
	}

	public static bool CanWeared(InventoryEquipmentData equip, InventoryCreatureData creature)
	{
		if (equip == null || equip.data == null || creature == null)
			return false;

		// The creature's grade must reach the equipment's grade. For example, a grade 3 hero can
		// wear grade 3 gear but not grade 4.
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
		// Condition types other than these four belong to the battle, so they pass here.
		return true;
	}

	private static InventoryEquipmentData GetHeldEquipment(long equipInstanceID, out string disableString)
	{
		// Starts empty so that a successful check hands back an empty string rather than an
		// unassigned value.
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
