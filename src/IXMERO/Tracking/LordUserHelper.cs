/*
 * Tracks currency changes of the lord user around an action. SaveState snapshots gold, mana
 * stones, coins and friendship points alongside the base class's state. SendStateChange later
 * sends one economy event per currency that changed, carrying the delta and the new balance.
 * GetBalance reads the same currencies, under the same event names, from a LordInfo.
 */
using UnityEngine;

namespace IXMERO.Tracking
{
    public class LordUserHelper : SkullsHelper
    {
        /// <summary>
        /// When set, the base class's skull report is skipped, while the other currencies are still
        /// sent.
        /// </summary>
        private bool ignoreSkulls = false;
        private int oldGold;
        private int oldManastone;
        private int oldCoin;
        private int oldFriendshipPoint;

        public LordUserHelper(string source, string action, string target = null)
            : base(source, action, target)
        {
        }

        public void IgnoreSkulls(bool ignore)
        {
            ignoreSkulls = ignore;
        }

        protected override void SaveState()
        {
            base.SaveState();

            oldGold = lordUser.gold;
            oldManastone = lordUser.manaStone;
            oldCoin = lordUser.coin;
            oldFriendshipPoint = lordUser.friendShipPoint;
        }

        public override void SendStateChange()
        {
            if (!ignoreSkulls)
            {
                base.SendStateChange();
            }

            int gold = lordUser.gold;
            if (gold != oldGold)
            {
                // Example: gold at 500 in SaveState and 450 now sends gold with -50 and balance
                // 450; unchanged currencies send nothing.
                EconomyEvent.SendImmediatly("gold", gold - oldGold, gold, action, source, target);
            }

            int manaStone = lordUser.manaStone;
            if (manaStone != oldManastone)
            {
                EconomyEvent.SendImmediatly("crystals", manaStone - oldManastone, manaStone, action, source, target);
            }

            int coin = lordUser.coin;
            if (coin != oldCoin)
            {
                EconomyEvent.SendImmediatly("tokens_ancient", coin - oldCoin, coin, action, source, target);
            }

            int friendPoint = lordUser.friendShipPoint;
            if (friendPoint != oldFriendshipPoint)
            {
                EconomyEvent.SendImmediatly("hearts", friendPoint - oldFriendshipPoint, friendPoint, action, source, target);
            }
        }

        public static int GetBalance(LordInfo info, string currency)
        {
            // A null or empty name and any unknown name both return -1.
            if (string.IsNullOrEmpty(currency))
            {
                return -1;
            }

            switch (currency)
            {
                case "skulls_free":
                    return info.jewelry;

                case "skulls_paid":
                    return info.cash_jewelry;

                case "gold":
                    // Each part is clamped at zero before adding; e.g. gold -10 and cash_gold 30
                    // give 30.
                    return Mathf.Max(0, info.gold) + Mathf.Max(0, info.cash_gold);

                case "crystals":
                    return info.manastone;

                case "tokens_ancient":
                    return info.coin;

                case "hearts":
                    return info.friendship_point;

                default:
                    return -1;
            }
        }
    }
}
