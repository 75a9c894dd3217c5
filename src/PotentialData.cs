using System;
using UnityEngine;

/// <summary>
/// One potential slot of a creature (InventoryCreatureData.potentials): its instance id, slot
/// number (1-based), the potential table id, and its upgrade phase and level. dataID 0 or less is
/// a slot with no potential yet. Kept by value: results copy it (DeepCopy) before the slot changes.
/// </summary>
[Serializable]
public class PotentialData
{
	[SerializeField] private long _instanceID = -1;
	[SerializeField] private int _number = 0;
	[SerializeField] private int _dataID = 0;
	[SerializeField] private int _potentialPhase = 0;
	[SerializeField] private int _potentialLevel = 0;

	public long instanceID
	{
		get
		{
			return _instanceID;
		}
		set
		{
			_instanceID = value;
		}
	}

	public int number
	{
		get
		{
			return _number;
		}
		set
		{
			_number = value;
		}
	}

	public int dataID
	{
		get
		{
			return _dataID;
		}
		set
		{
			_dataID = value;
		}
	}

	public int potentialPhase
	{
		get
		{
			return _potentialPhase;
		}
		set
		{
			_potentialPhase = value;
		}
	}

	public int potentialLevel
	{
		get
		{
			return _potentialLevel;
		}
		set
		{
			_potentialLevel = value;
		}
	}

	/// <summary>
	/// The potential's row of the potential table, null for an empty slot.
	/// </summary>
	public PotentialTable data
	{
		get
		{
			return PotentialTableManager.GetData(_dataID);
		}
	}

	/// <summary>
	/// The potential's grade (PotentialGrade) as the potential table gives it; 0 (None) for an
	/// empty slot.
	/// </summary>
	public int grade
	{
		get
		{
			PotentialTable table = data;
			return table != null ? table.grade : 0;
		}
	}

	public void CopyPotential(PotentialInfo info)
	{
		if (info == null)
			return;

		_instanceID = info.idx;
		_number = info.pt_no;
		_dataID = info.pt_code;
		_potentialPhase = info.pt_phase;
		_potentialLevel = info.pt_level;
	}

	/// <summary>
	/// Takes the index-th candidate of a ten-times reroll for the slot the reroll is for.
	/// </summary>
	public void CopyPotential(PotentialMultiInfo info, int index)
	{
		if (info == null || info.potentials == null || index < 0 || index >= info.potentials.Count)
			return;

		CopyPotential(info.potentials[index]);
		_number = info.pt_no;
	}

	public void DeepCopy(PotentialData other)
	{
		if (other == null)
			return;

		_instanceID = other._instanceID;
		_number = other._number;
		_dataID = other._dataID;
		_potentialPhase = other._potentialPhase;
		_potentialLevel = other._potentialLevel;
	}
}
