namespace IXMERO.Tracking
{
	/// <summary>
	/// Growth of something (ProgressionTypes): the experience gained and reached, the levels gained
	/// and reached.
	/// </summary>
	public class ProgressionEvent : TrackingEvent
	{
		public const string EventType = "progression_f";

		public ProgressionEvent(string progressionType, string target, int experienceGained, int experience, int levelsGained, int level)
			: base(EventType)
		{
			SetParameter("progression_type", progressionType);
			SetParameter("target", target);
			SetParameter("experience_gained", experienceGained);
			SetParameter("experience", experience);
			SetParameter("levels_gained", levelsGained);
			SetParameter("level", level);
		}
	}

	/// <summary>
	/// An equipment's growth: its maximum enchant count (change, value) as experience and its enchant
	/// count (change, value) as level.
	/// </summary>
	public class EquipmentProgressionEvent : ProgressionEvent
	{
		public EquipmentProgressionEvent(string equipmentId, int maxEnchantGained, int maxEnchant, int enchantGained, int enchant)
			: base(ProgressionTypes.Equipment, equipmentId, maxEnchantGained, maxEnchant, enchantGained, enchant)
		{
		}
	}

	public class CampProgressionEvent : ProgressionEvent
	{
		public CampProgressionEvent(string target, int experienceGained, int experience, int levelsGained, int level)
			: base(ProgressionTypes.Camp, target, experienceGained, experience, levelsGained, level)
		{
		}
	}
}
