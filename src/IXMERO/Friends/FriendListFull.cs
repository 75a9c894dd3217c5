/*
 * Tells the player their friend list is full and offers to buy more slots; choosing the add-slots
 * button starts PurchaseFriendSlots.
 */
using UnityEngine;

namespace IXMERO.Friends
{
    public static class FriendListFull
    {
        public static void Start()
        {
            MessageBoxData messageBoxData = new MessageBoxData();

            messageBoxData.messageText = StringTableManager.GetString(ErrorCodes.ERROR_FRIEND_OVER_COUNT);
            messageBoxData.isDevelopeMessage = false;
            // Labels follow the result mapping: the cancel button reads OK and only dismisses,
            // while the OK button reads Add Slots and is the one that yields an OK result.
            messageBoxData.messageBoxButtonType = MessageBoxShowType.OK_CANCEL;
            messageBoxData.cancelButtonText = StringTableManager.GetString(UIText.OK);
            messageBoxData.OKButtonText = StringTableManager.GetString(UIText.AddSlots);
            messageBoxData.OnResultHandler += new MessageBoxData.DelegateResultHanlder(OnMessageBox);

            MessageBoxManager.instance.RequestOpen(ref messageBoxData);
        }

        private static void OnMessageBox(MessageBoxResult result)
        {
            if (result.resultType == MessageBoxResult.ResultType.OK)
            {
                PurchaseFriendSlots.Start();
            }
        }
    }
}
