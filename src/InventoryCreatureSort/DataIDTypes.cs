/*
 * Orders inventory creatures by the numbering that GameRule returns for each dataId, falling back
 * to the base comparer on ties. curType is inherited state that holds the latest comparison
 * result.
 */
using UnityEngine;

namespace InventoryCreatureSort
{
    /// <summary>
    /// Item Types
    /// </summary>
    public class DataIDTypes : InvenItemSortCompare
    {
        public override int Compare(InventoryCreatureData lhs, InventoryCreatureData rhs)
        {
            curType = CompareValue(lhs, rhs);
            if (curType != 0) {
                return curType;
            }

            return base.Compare(lhs, rhs);
        }

        public override int CompareValue(InventoryCreatureData lhs, InventoryCreatureData rhs)
        {
            GameRule.CreatureNumberingInfo lhsInfo = GameRule.GetCreatureNumbering(lhs.dataId);
            GameRule.CreatureNumberingInfo rhsInfo = GameRule.GetCreatureNumbering(rhs.dataId);

            curType = CompareType.CompareValue(lhsInfo.numbering, rhsInfo.numbering);
            if (curType != 0) {
                // Numbering 3 vs 7 gives 1 here, negated to -1, so lower numbers sort first.
                return -curType;
            }

            return -base.CompareValue(lhs, rhs);
        }
    }

}
