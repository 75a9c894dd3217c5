/*
 * Holds the resource path of the achievement reward popup prefab.
 */
namespace IXMERO.UI.Achievements
{
    public static class GUIPrefabPaths
    {
        public static string AchievementPopup = "WidgetGroup/Popup/AchievementRewardPopup";
    }
}
