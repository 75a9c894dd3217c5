/*
 * Plugs custom filtering and sorting into an InventoryMonsterGUI through its events. Bind stores
 * the inventory and subscribes four handlers; Unbind removes the same handlers and clears the
 * reference. The inventory then shows only monsters with nonzero utilization, reports Utilization
 * as its custom sort type, and sorts with a comparer chosen by Hero's job type. Hero is
 * dereferenced on every sort, so it must be set before the inventory sorts.
 */
using System.Collections.Generic;

namespace IXMERO.Util.Inventory
{
    public class SoulSort
    {
        private InventoryMonsterGUI inventory;

        public InventoryCreatureData Hero { get; set; }

        public void Bind(InventoryMonsterGUI inventory)
        {
            this.inventory = inventory;
            inventory.OnShowItem += OnShowItem;
            inventory.OnCustomSort += OnSortItems;
            inventory.OnCustomSortType += OnSortType;
            inventory.OnHasCustomSort += OnHasCustomSort;
        }

        public void Unbind()
        {
            // The null check makes Unbind a no-op when Bind was never called or Unbind already
            // ran.
            if (inventory != null)
            {
                inventory.OnShowItem -= OnShowItem;
                inventory.OnCustomSort -= OnSortItems;
                inventory.OnCustomSortType -= OnSortType;
                inventory.OnHasCustomSort -= OnHasCustomSort;
            }
            
            inventory = null;
        }

        private bool OnShowItem(InventoryMonsterData monster)
        {
            return monster.data.utilization != 0;
        }

        private void OnSortItems(List<InventoryMonsterData> list)
        {
            IComparer<InventoryMonsterData> comparer = null;
            // Rock, Paper and Scissors each pick their own comparer. Any other job type leaves
            // comparer null, so the list keeps its order.
            switch (Hero.jobType)
            {
                case JobType.Rock:
                    comparer = new InventoryMonsterSort.RockType();
                    break;
                case JobType.Paper:
                    comparer = new InventoryMonsterSort.PaperType();
                    break;
                case JobType.Scissors:
                    comparer = new InventoryMonsterSort.ScissorsType();
                    break;
            }

            if (comparer != null)
            {
                list.Sort(comparer);
            }
        }

        private bool OnHasCustomSort(InventoryMonsterSortType type)
        {
            // Claims only the Utilization sort type as custom.
            return type == InventoryMonsterSortType.Utilization;
        }

        private InventoryMonsterSortType OnSortType()
        {
            return InventoryMonsterSortType.Utilization;
        }
    }
}
