/*
 * Turns a shop product's category, and optionally its shop code, into the source, action and
 * target labels of an economy event. Each method decides on its own, falling back to shop, item
 * purchase, or the category itself.
 */
namespace IXMERO.Tracking
{
	/// <summary>
	/// Tracking labels of a shop purchase by the product's category (ShopCategory).
	/// </summary>
	public static class ShopUtil
	{
		/// <summary>
		/// The category that buys back a dungeon's clear count (the region's is RechageRegionClearCount).
		/// </summary>
		public const int RechargeDungeonClearCountCategory = 29;

		public static string GetSource(int category)
		{
			switch (category)
			{
				// Stamina potions take the account source here but have no action case, so their
				// action is a plain item purchase.
				case (int)ShopCategory.StaminaPotionItem:
				case (int)ShopCategory.StaminaQuickRecovery:
					return EconomySources.Account;
				case (int)ShopCategory.ExpeditionQuickComplete:
					return EconomySources.Quest;
				case (int)ShopCategory.RechageRegionClearCount:
				// Both clear count refills, the region's and the dungeon's, are labelled alike in
				// both methods.
				case RechargeDungeonClearCountCategory:
					return EconomySources.Adventure;
				default:
					return EconomySources.Shop;
			}
		}

		public static string GetAction(int category)
		{
			switch (category)
			{
				case (int)ShopCategory.Costume:
					return EconomyActions.PurchaseCostume;
				case (int)ShopCategory.ExpandEquipInven:
					return EconomyActions.PurchaseItemSlots;
				case (int)ShopCategory.ExpandMonInven:
					return EconomyActions.PurchaseMaterialSlots;
				case (int)ShopCategory.StaminaQuickRecovery:
					return EconomyActions.RechargeEnergy;
				case (int)ShopCategory.ExpeditionQuickComplete:
					return EconomyActions.InstantComplete;
				case (int)ShopCategory.RechageRegionClearCount:
				case RechargeDungeonClearCountCategory:
					return EconomyActions.RefreshDungeonAttempts;
				default:
					return EconomyActions.PurchaseItem;
			}
		}

		public static string GetTarget(int category, int shopCode = -1)
		{
			// A shop code that Global.IsValidValue accepts wins, written in upper-case hex: 6699
			// gives "1A2B". Otherwise a category named in ShopCategory gives its name, and any
			// other number its decimal form.
			if (Global.IsValidValue(shopCode))
			{
				return shopCode.ToString("X");
			}
			if (System.Enum.IsDefined(typeof(ShopCategory), category))
			{
				return ((ShopCategory)category).ToString();
			}
			return category.ToString();
		}
	}
}
