/*
 * Returns a creature's rebirth scale. It falls back to the default 1.0 when the creature is null
 * or its rebirthscale is -1.
 */
using UnityEngine;

namespace IXMERO.Util.Creature
{
    public static class Scale
    {
        private const float defaultScale = 1.0f;

        public static float GetRebirthScale(InventoryCreatureData creature)
        {
            if (creature != null && creature.data.rebirthscale != -1)
            {
                return creature.data.rebirthscale;
            }

            return defaultScale;
        }
    }
}
