using System.Collections.Generic;

namespace InventoryCreatureSort
{
	/// <summary>
	/// The base order of the creature inventory: by creature id (CompareType's order), then by
	/// instance id. The sorts derive from it and keep their last comparison in curType.
	/// </summary>
	public class InvenItemSortCompare : IComparer<InventoryCreatureData>
	{
		protected int curType = 0;

		public virtual int Compare(InventoryCreatureData lhs, InventoryCreatureData rhs)
		{
			curType = CompareValue(lhs, rhs);
			if (curType != 0)
				return curType;

			return CompareType.CompareValue(lhs.instanceId, rhs.instanceId);
		}

		public virtual int CompareValue(InventoryCreatureData lhs, InventoryCreatureData rhs)
		{
			return CompareType.CompareValue(lhs.dataId, rhs.dataId);
		}
	}
}

namespace InventoryMonsterSort
{
	/// <summary>
	/// The base order of the monster inventory: by creature id (CompareType's order), then by
	/// instance id. The sorts derive from it and keep their last comparison in curType.
	/// </summary>
	public class InvenItemSortCompare : IComparer<InventoryMonsterData>
	{
		protected int curType = 0;

		public virtual int Compare(InventoryMonsterData lhs, InventoryMonsterData rhs)
		{
			curType = CompareValue(lhs, rhs);
			if (curType != 0)
				return curType;

			return CompareType.CompareValue(lhs.instanceId, rhs.instanceId);
		}

		public virtual int CompareValue(InventoryMonsterData lhs, InventoryMonsterData rhs)
		{
			return CompareType.CompareValue(lhs.dataId, rhs.dataId);
		}
	}

	/// <summary>
	/// Monsters by their use (the creature table's utilization), then by the base order.
	/// </summary>
	public class UtilizationTypes : InvenItemSortCompare
	{
		public UtilizationTypes()
			: base()
		{
		}

		public override int CompareValue(InventoryMonsterData lhs, InventoryMonsterData rhs)
		{
			CreatureData lhsData = lhs.data;
			CreatureData rhsData = rhs.data;
			curType = CompareType.CompareValue(lhsData != null ? lhsData.utilization : -1, rhsData != null ? rhsData.utilization : -1);
			if (curType != 0)
				return curType;

			return base.CompareValue(lhs, rhs);
		}
	}
}

public enum InventoryMonsterSortType
{
	DataID,
	Utilization,
	JobType,
}
