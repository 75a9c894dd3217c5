/*
 * Defines inventory monster comparers that rank by a fixed priority order of one attribute and
 * fall back to a base comparer on ties. SpecificMonsterUtilTypes orders by the monster's
 * utilization value, and RebirthTypes and SoulTypes only choose its two-entry order. JobTypeBase
 * orders by the creature's job type, looked up through GameRule, and the Rock, Paper and Scissors
 * classes only choose its three-entry order.
 */
using System.Xml.XPath;

namespace InventoryMonsterSort
{
    /// <summary>
    /// 특정한 몬스터 용도(유틸리티 타입)에 대한 정렬을 구현한다.
    /// </summary>
    public abstract class SpecificMonsterUtilTypes : UtilizationTypes
    {
        protected MonsterUtilType first;
        protected MonsterUtilType second;

        protected SpecificMonsterUtilTypes()
            : base()
        {
        }

        public override int CompareValue(InventoryMonsterData lhs, InventoryMonsterData rhs)
        {
            // The stored utilization is cast to MonsterUtilType and ranked by CompareType against
            // first and second. The result is kept in the inherited curType field.
            curType = CompareType.CompareValue((MonsterUtilType)lhs.data.utilization, (MonsterUtilType)rhs.data.utilization, first, second);
            if (curType != 0)
            {
                return curType;
            }

            // Zero means the priority order could not separate the two monsters, so the base
            // utilization comparison decides.
            return base.CompareValue(lhs, rhs);
        }
    }


    public class RebirthTypes : SpecificMonsterUtilTypes
    {
        public RebirthTypes()
            : base()
        {
            // RebirthTypes and SoulTypes pass the same two values in swapped order, so the two
            // sorts rank them oppositely.
            first = MonsterUtilType.RebirthMaterial;
            second = MonsterUtilType.Normal;
        }
    }


    public class SoulTypes : SpecificMonsterUtilTypes
    {
        public SoulTypes()
            : base()
        {
            first = MonsterUtilType.Normal;
            second = MonsterUtilType.RebirthMaterial;
        }
    }


    public class RockType : JobTypeBase
    {
        public RockType()
            : base()
        {
            first = JobType.Rock;
            second = JobType.Scissors;
            third = JobType.Paper;
        }
    }

    public class PaperType : JobTypeBase
    {
        public PaperType()
            : base()
        {
			first = JobType.Paper;
			second = JobType.Rock;
			third = JobType.Scissors;
        }
    }

    public class ScissorsType : JobTypeBase
    {
        public ScissorsType()
            : base()
        {
            first = JobType.Scissors;
            second = JobType.Rock;
            third = JobType.Paper;
        }
    }

    public abstract class JobTypeBase : InvenItemSortCompare
    {
        protected JobType first;
        protected JobType second;
        protected JobType third;

        protected JobTypeBase()
            : base()
        {
        }

        /// <summary>
        /// Compare checks job type first and defers to the base comparer's full ordering only on a
        /// tie.
        /// </summary>
        public override int Compare(InventoryMonsterData lhs, InventoryMonsterData rhs)
        {
            curType = CompareValue(lhs, rhs);
            if (curType != 0)
            {
                return curType;
            }


            return base.Compare(lhs, rhs);
        }

        public override int CompareValue(InventoryMonsterData lhs, InventoryMonsterData rhs)
        {
			// The job type comes from the creature numbering table keyed by creatureId, not from
			// the inventory data itself.
			JobType leftJobType = GameRule.GetCreatureNumbering(lhs.data.creatureId).jobType;
			JobType rightJobType = GameRule.GetCreatureNumbering(rhs.data.creatureId).jobType;

			return CompareType.CompareValue(leftJobType, rightJobType, first, second, third);
        }
    }
}
