using System;

/// <summary>
/// The events of the player's state: lord, inventory, equipment, mastery, teams, limits, events,
/// attendance and stories.
/// </summary>
public partial class EventGenerator
{
	public event Action<LordFlag, LordFlagParameter> OnUpdateLordInfo;
	public event Action<LordEventType> OnLordEvent;
	public event Action<LordSkillMsteryEventType> OnUpdateMasteryController;
	public event Action<CreatureInventoryEventType, long, bool> OnInventoryCreature;
	public event Action<string, int, int> OnUpdateCreatureLevelUP;
	public event Action<int> OnUpdateRebirthMaxAlram;
	public event Action<PotentialRestoreResultType> OnUpdatePotentialRestore;
	public event Action<MonsterInventoryEventType> OnUpdateMonsterInventory;
	public event Action<EquipInventoryEventType, long, bool, long> OnEquipInventory;
	public event Action<EquipGoodsGetType, long, int> OnUpdateEquipGoodsGet;
	public event Action OnUpdateEquipmentDictionraty;
	public event Action<int> OnUpdateItem;
	public event Action<ItemInventoryEventType, int, InventoryItemData> OnUpdateItemInventory;
	public event Action<CostumeEvent, int, long, long> OnCostumeEvent;
	public event Action<SoulGearEvent, int, long> OnSoulGearEvent;
	public event Action OnUpdateAttackTeam;
	public event Action<AttackTeamSaveKind> OnUpdateAttackTeamSave;
	public event Action<LimitCountEvent, long> OnUpdateLimitCount;
	public event Action OnUpdateDailyData;
	public event Action OnUpdateOnTimeEvent;
	public event Action<CoinEventStateType> OnUpdateEventCoinChangeState;
	public event Action OnUpdatePostAttendanceEvent;
	public event Action<SubScenarioEvent, int> OnUpdateSubScenarioEvent;
	public event Action OnTutorialEquipExtractPopup;
	public event Action OnLaboratoryOpenComplete;

	public void UpdateLordInfo(LordFlag flag, LordFlagParameter parameter = LordFlagParameter.None)
	{
		if (OnUpdateLordInfo != null)
			OnUpdateLordInfo(flag, parameter);
	}

	public void LordEvent(LordEventType type)
	{
		if (OnLordEvent != null)
			OnLordEvent(type);
	}

	public void UpdateMasteryController(LordSkillMsteryEventType type)
	{
		if (OnUpdateMasteryController != null)
			OnUpdateMasteryController(type);
	}

	/// <summary>
	/// Something happened to a creature (its instance id, -1 for none in particular).
	/// </summary>
	public void UpdateInventoryCreature(CreatureInventoryEventType type, long creatureInstanceId, bool isSuccess = true)
	{
		if (OnInventoryCreature != null)
			OnInventoryCreature(type, creatureInstanceId, isSuccess);
	}

	public void UpdateCreatureLevelUP(string creatureName, int beforeLevel, int afterLevel)
	{
		if (OnUpdateCreatureLevelUP != null)
			OnUpdateCreatureLevelUP(creatureName, beforeLevel, afterLevel);
	}

	public void UpdateRebirthMaxAlram(int creatureDataId)
	{
		if (OnUpdateRebirthMaxAlram != null)
			OnUpdateRebirthMaxAlram(creatureDataId);
	}

	public void UpdatePotentialRestore(PotentialRestoreResultType type)
	{
		if (OnUpdatePotentialRestore != null)
			OnUpdatePotentialRestore(type);
	}

	public void UpdateMonsterInventory(MonsterInventoryEventType type)
	{
		if (OnUpdateMonsterInventory != null)
			OnUpdateMonsterInventory(type);
	}

	public void UpdateEquipInventory(EquipInventoryEventType type, long instanceId = -1, bool isSuccess = true, long creatureInstanceId = -1)
	{
		if (OnEquipInventory != null)
			OnEquipInventory(type, instanceId, isSuccess, creatureInstanceId);
	}

	/// <summary>
	/// A piece of equipment worth telling the chat about was got (with the shop product it came
	/// from, -1 for none).
	/// </summary>
	public void UpdateEquipGoodsGet(EquipGoodsGetType type, long instanceId, int shopDataId = -1)
	{
		if (OnUpdateEquipGoodsGet != null)
			OnUpdateEquipGoodsGet(type, instanceId, shopDataId);
	}

	public void UpdateEquipmentDictionraty()
	{
		if (OnUpdateEquipmentDictionraty != null)
			OnUpdateEquipmentDictionraty();
	}

	public void UpdateItem(int itemDataId)
	{
		if (OnUpdateItem != null)
			OnUpdateItem(itemDataId);
	}

	/// <summary>
	/// A stack of an item was updated or is gone (item null then).
	/// </summary>
	public void UpdateItemInventory(ItemInventoryEventType type, int itemDataId, InventoryItemData item = null)
	{
		if (OnUpdateItemInventory != null)
			OnUpdateItemInventory(type, itemDataId, item);
	}

	/// <summary>
	/// Something happened to a costume: its data id, instance id and the creature wearing it (-1 for
	/// none or the lord).
	/// </summary>
	public void CostumeEvent(CostumeEvent type, int dataId = -1, long instanceId = -1, long creatureInstanceId = -1)
	{
		if (OnCostumeEvent != null)
			OnCostumeEvent(type, dataId, instanceId, creatureInstanceId);
	}

	public void SoulGearEvent(SoulGearEvent type, int dataId = -1, long instanceId = -1)
	{
		if (OnSoulGearEvent != null)
			OnSoulGearEvent(type, dataId, instanceId);
	}

	public void UpdateAttackTeam()
	{
		if (OnUpdateAttackTeam != null)
			OnUpdateAttackTeam();
	}

	public void UpdateAttackTeamSave(AttackTeamSaveKind kind)
	{
		if (OnUpdateAttackTeamSave != null)
			OnUpdateAttackTeamSave(kind);
	}

	/// <summary>
	/// Counted limits changed (limitID the limit, -1 for many).
	/// </summary>
	public void UpdateLimitCount(LimitCountEvent type, long limitID)
	{
		if (OnUpdateLimitCount != null)
			OnUpdateLimitCount(type, limitID);
	}

	public void UpdateDailyData()
	{
		if (OnUpdateDailyData != null)
			OnUpdateDailyData();
	}

	public void UpdateOnTimeEvent()
	{
		if (OnUpdateOnTimeEvent != null)
			OnUpdateOnTimeEvent();
	}

	public void UpdateEventCoinChangeState(CoinEventStateType type)
	{
		if (OnUpdateEventCoinChangeState != null)
			OnUpdateEventCoinChangeState(type);
	}

	/// <summary>
	/// The attendance reply is handled (or failed): the lobby goes on with what waited for it.
	/// </summary>
	public void UpdatePostAttendanceEvent()
	{
		if (OnUpdatePostAttendanceEvent != null)
			OnUpdatePostAttendanceEvent();
	}

	/// <summary>
	/// A side story was read or its reward got.
	/// </summary>
	public void UpdateSubScenarioEvent(SubScenarioEvent type, int subSceneId)
	{
		if (OnUpdateSubScenarioEvent != null)
			OnUpdateSubScenarioEvent(type, subSceneId);
	}

	public void UpdateLaboratoryOpenComplete()
	{
		if (OnLaboratoryOpenComplete != null)
			OnLaboratoryOpenComplete();
	}
}
