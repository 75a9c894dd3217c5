/*
 * Decides what a reward button press does, based on the button state. None plays OK and asks,
 * through MoveToHandler, whether to move to the achievement's menu. Off only plays the cancel
 * sound. On plays OK and sends a reward request, unless the player is already at the cap for the
 * reward's type. GetMoveToHandler returns the prompt created by Start, or null when Start took
 * another path.
 */
using UnityEngine;

namespace IXMERO.UI.Achievements
{
    public class ClaimAchievementHandler
    {
        private Achievement achievement;
        private RewardType rewardType;
        private ButtonState state;
        private GameObject owner;
        private WindowType windowType;
        private MoveToHandler moveToHandler;

        public ClaimAchievementHandler(Achievement achievement, RewardType rewardType, ButtonState state, GameObject owner, WindowType windowType)
        {
            this.achievement = achievement;
            this.rewardType = rewardType;
            this.state = state;
            this.owner = owner;
            this.windowType = windowType;
        }

        public void Start()
        {
            // A row without an achievement only plays the cancel sound.
            if (achievement == null)
            {
                SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
                return;
            }

            if (state == ButtonState.None)
            {
                SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
                moveToHandler = new MoveToHandler(achievement, owner, windowType);
                moveToHandler.Start();
                return;
            }
            else if (state == ButtonState.Off)
            {
                SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
                return;
            }

            SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

            // Caps are compared against the current totals with <=. For example, 999 stamina or
            // 10000 friendship points raises the notice alarm instead of sending the request.
            if (rewardType == RewardType.FriendshipPoint && 10000 <= LordUserManager.instance.lordUser.friendShipPoint)
            {
                AlarmManager.instance.AlarmClientMessage(ClientMessage.LordNoticeMaxFriendPointInGet, null);
                return;
            }

            if (rewardType == RewardType.Stamina && 999 <= LordUserManager.instance.lordUser.stamina)
            {
                AlarmManager.instance.AlarmClientMessage(ClientMessage.LordNoticeMaxStaminaInGet, null);
                return;
            }

            // This is the only path that contacts the server, and it identifies the achievement by
            // managedId.
            NetworkManager.instance.SendReqAchievementReward(achievement.managedId);
        }

        public MoveToHandler GetMoveToHandler()
        {
            return moveToHandler;
        }
    }
}
