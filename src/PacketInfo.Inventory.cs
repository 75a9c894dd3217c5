using System.Collections.Generic;

// The parts of the replies that describe what the lord owns: heroes, monsters, items, equipment,
// costumes, soul gears and genes. Ids (*_idx) are the server's instance ids; codes (*_code) are
// table ids in hex, read with DataFunc.ConvertHexU32. The classes are partial: a manager that reads
// more of a part than the network code does adds those fields in its own file.

public partial class CreatureInfo
{
	public long crs_idx;
	public string crs_code;
	public int crs_level;
	public int experience;
}

public partial class HiredInfo
{
	public long crs_idx;
	public string crs_code;
	public int crs_level;
	public int experience;
	public int grade;
	public int passive_level;
	public float mastery;
	/// <summary>
	/// "-1" when the hero wears no costume.
	/// </summary>
	public string costume_code;
	public List<PotentialInfo> potentials;
}

public partial class PotentialInfo
{
	public long idx;
	public int pt_no;
	public int pt_code;
	public int pt_phase;
	public int pt_level;
}

/// <summary>
/// The pending result of a ten-times potential reroll (GRADEUP_MULTI_CREATURE and its restore,
/// GET_GRADEUP_MULTI_CREATURE): the slot it is for and whether there is one (is_update).
/// PotentialData.CopyPotential(info, i) reads the i-th candidate of the ten.
/// </summary>
public partial class PotentialMultiInfo
{
	public long idx;
	public long crs_idx;
	public int pt_no;
	public bool is_update;
}

public partial class MonsterInfo
{
	public long mon_idx;
	public string mon_code;
	public int mon_level;
}

/// <summary>
/// A stack of an item: after a command the count is the lord's new total of it.
/// </summary>
public partial class ItemInfo
{
	public long item_idx;
	public string item_code;
	public int item_count;
}

/// <summary>
/// An owned piece of equipment. crs_idx is the hero wearing it (-1 for none); options are the
/// random option table ids.
/// </summary>
public partial class EquipmentInfo
{
	public long equip_idx;
	public long crs_idx;
	public string equip_code;
	public int enchant_cnt;
	public int max_enchant_cnt;
	public int belong_count;
	public List<string> options;
}

/// <summary>
/// A piece of equipment of a visited lord or a mercenary: crs_code is the hero it belongs to, and
/// the visit gives it a local instance id.
/// </summary>
public partial class EquipmentInfo_forFriend : EquipmentInfo
{
	public string crs_code;
}

/// <summary>
/// What SET_EQUIPMENT did to one piece: equip_state "E" put on, "I" taken off (belong_count is the
/// count left before it binds), "D" destroyed.
/// </summary>
public partial class EquipEquipmentInfo
{
	public long equip_idx;
	public long crs_idx;
	public string equip_state;
	public int belong_count;
}

/// <summary>
/// An owned costume. crs_idx is the hero wearing it, 0 for the lord, -1 for none; costume_code is
/// the costume table id in decimal.
/// </summary>
public partial class CostumeInfo
{
	public long costume_idx;
	public long crs_idx;
	public string costume_code;
}

public partial class CostumeInfo_forFriend : CostumeInfo
{
	public string crs_code;
}

public partial class SoulGearInfo
{
	public long sg_idx;
	public long crs_idx;
	public string sg_code;
	public int enchant_cnt;
}

/// <summary>
/// The lord's count of a gene after a command.
/// </summary>
public partial class GeneInfo
{
	public string gene_code;
	public int gene_count;
}

public partial class EquipBook
{
	public long book_idx;
	public string equip_code;
}

/// <summary>
/// A hero's experience after a dungeon (GAME_RESULT.crs_exp_result); a hero the server could not
/// update carries its own error.
/// </summary>
public partial class GetCreatureExp
{
	public ErrorCodes ERROR;
	public long crs_idx;
	public int now_exp;
	public int now_level;
}

public partial class DisassembleReward
{
	public long equip_idx;
}

public partial class AlchemyInfo
{
	public long set_equipment_index;
	public ItemInfo item;
	public AlchemySetEquipmentsCount set_equipments_count;
	public List<EquipmentInfo> equipments;
}
