/*
 * Connects an AchievementDisplay's reward button to the claim flow. Enable re-subscribes the click
 * handler and stores the achievement. A click builds a ClaimAchievementHandler from the display's
 * reward type and current button state. If that handler opened a move-to-menu prompt, the
 * controller listens once for the player's answer.
 */
using UnityEngine;

namespace IXMERO.UI.Achievements
{
    public class AchievementDisplayController
    {
        private AchievementDisplay display;
        private Achievement achievement;
        private ClaimAchievementHandler handler;

        public AchievementDisplayController(AchievementDisplay display)
        {
            this.display = display;
        }

        public void Enable(Achievement achievement)
        {
            Disable();

            UIEventListener.Get(display.rewardButton.gameObject).onClick += OnRewardButtonPressed;
            Set(achievement);
        }

        public void Disable()
        {
            UIEventListener.Get(display.rewardButton.gameObject).onClick -= OnRewardButtonPressed;
        }

        private void Set(Achievement achievement)
        {
            this.achievement = achievement;
        }

        private void OnRewardButtonPressed(GameObject go)
        {
            // Kept in a field so OnMoveToHanderResult can reach the same MoveToHandler later and
            // unsubscribe from it.
            handler = new ClaimAchievementHandler(achievement, display.reward.rewardType, display.rewardButton.state, display.gameObject, WindowType.MainLobby);
            handler.Start();

            MoveToHandler moveToHandler = handler.GetMoveToHandler();

            if (moveToHandler != null)
            {
                moveToHandler.OnResult += OnMoveToHanderResult;
            }
        }

        private void OnMoveToHanderResult(MessageBoxResultType type)
        {
            // Unsubscribes first, so each prompt's answer is handled only once. OK hides the row,
            // and Cancel keeps it visible.
            handler.GetMoveToHandler().OnResult -= OnMoveToHanderResult;

            // navigated to a different menu
            display.gameObject.SetActive(type != MessageBoxResultType.OK);
        }
    }
}
