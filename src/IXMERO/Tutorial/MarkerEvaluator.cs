/*
 * Places tutorial markers on UI objects and keeps track of the ones it placed. Each public entry
 * point matches one hard-coded dungeon id or region code. On a match, AttachToIfLast adds a
 * MarkerSpawner only when that dungeon id equals DungeonManager's lastDungeonId. A static
 * dictionary maps each marked GameObject to its spawner, and RemoveFrom uses it to destroy the
 * component and drop the entry.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IXMERO.Tutorial
{
    public static class MarkerEvaluator
    {
        /// <summary>
        /// Static, so it is shared by every caller and lasts as long as the class. Entries leave it
        /// only through RemoveFrom, which also runs before each new attach.
        /// </summary>
        private static Dictionary<GameObject, MarkerSpawner> placedMarkers = new Dictionary<GameObject, MarkerSpawner>();

        public static void AttachToDungeonEnterButtonIfApplicable(GameObject go, int dungeonId)
        {
            switch (dungeonId)
            {
                case 1048608:
                    AttachToIfLast(go, dungeonId);
                    break;
            }
        }

        public static void AttachToDungeonElementIfApplicable(GameObject go, int dungeonId)
        {
            switch (dungeonId)
            {
                case 1052688:
                    AttachToIfLast(go, dungeonId);
                    break;
            }
        }

        public static void AttachToRegionIconIfApplicable(GameObject go, int regionCode)
        {
            switch (regionCode)
            {
                case 257:
                    // The region icon is checked against the same dungeon id as the element check,
                    // so both get a marker when that dungeon was the last one.
                    AttachToIfLast(go, 1052688);
                    break;
            }
        }

        private static void AttachToIfLast(GameObject go, int dungeonId)
        {
            if (dungeonId == DungeonManager.instance.lastDungeonId)
            {
                AttachTo(go);
            }
        }

        private static void AttachTo(GameObject go)
        {
            // Clearing first keeps Dictionary.Add from throwing on a duplicate key and keeps the
            // object from getting a second spawner.
            RemoveFrom(go);

            MarkerSpawner marker = go.AddComponent<MarkerSpawner>();
            placedMarkers.Add(go, marker);
        }

        public static void RemoveFrom(GameObject go)
        {
            if (placedMarkers.ContainsKey(go))
            {
                // The component is looked up on the object rather than taken from the dictionary.
                // If it is already gone, the entry is still removed.
                MarkerSpawner marker = go.GetComponent<MarkerSpawner>();
                if (marker != null)
                {
                    GameObject.Destroy(marker);
                }

                placedMarkers.Remove(go);
            }
        }
    }
}
