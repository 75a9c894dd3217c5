/*
 * Holds one fixed achievement code, StoryEnd, as a static int.
 */
using UnityEngine;

namespace IXMERO.Util
{
    public static class AchievementLookup
    {
        public static int StoryEnd = 0x103801;
    }
}
