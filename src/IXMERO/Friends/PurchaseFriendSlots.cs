/*
 * Starts the purchase of extra friend slots through the shop, unless the friend cap has been
 * reached.
 */
using System.Text;
using UnityEngine;

namespace IXMERO.Friends
{
    public static class PurchaseFriendSlots
    {
        public static void Start()
        {
            // At 100 or more slots the player only sees a max-slot alarm, and no purchase starts.
            if (FriendManager.instance.maxGameFriend >= 100)
            {
                AlarmManager.instance.AlarmClientMessage(ClientMessage.MaxGameFriendSlot);
                return;
            }

            int shopId = FriendManager.instance.GetFriendSlotExtendShopID();
            ShopData data = ShopDataManager.GetData(shopId);
            string slots = string.Format(StringTableManager.GetString(UIText.StatInteger), data.count);
            // The confirmation text carries the slot count from the shop entry and the player's
            // current cash.
            string msg = string.Format(StringTableManager.GetString(ClientMessage.AskExpandFriendSlot), slots, LordUserManager.instance.lordUser.cash);

            ShopManager.instance.PurchaseShopData(shopId, msg);
        }
    }
}
