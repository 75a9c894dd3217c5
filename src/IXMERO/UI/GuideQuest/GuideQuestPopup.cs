/*
 * A window that lists the guide quest and previews the reward of the final Hidden-type
 * achievement. While enabled, it listens for clicks on the close button, for achievement network
 * events (which refresh the last-step elements) and for reward events (which open a reward popup
 * it creates in Awake). OpenWindow registers Close with the InputController before opening, and
 * CloseWindow removes that same delegate.
 */
using IXMERO.UI.Shop;
using System.Collections.Generic;
using UnityEngine;
using IXMERO.UI.Achievements;
namespace IXMERO.UI.GuideQuest
{
    public class GuideQuestPopup : WindowGUI
    {
        public UIButton closeButton;
        private const AchievementType type = AchievementType.Hidden;
        public ShopDataDisplay lastQuestReward;
        public List<GameObject> disableOnLastQuest;
        //Display Achievement
        private AchievementRewardPopup rewardPopup;
        private Achievement lastAchievement;


        protected override void Awake()
        {
            // Starts at int.MinValue so that any managedId wins. The strict comparison keeps the
            // first of equal ids, which makes lastAchievement the one with the highest managedId.
            int lastId = int.MinValue;
            Achievement tmpAchievement = null;
            //get the last achievement
            for (int i = 0; i < AchievementManager.instance.GetCount(type); i++)
            {
                tmpAchievement = AchievementManager.instance.GetAchievementAt(type, i);
                if (tmpAchievement.managedId > lastId)
                {
                    lastAchievement = tmpAchievement;
                    lastId = lastAchievement.managedId;
                }
            }

            // The preview reward is the shop data looked up by the last achievement's descriptor
            // id.
            lastQuestReward.Set(ShopDataManager.GetData(lastAchievement.desc.id));

            // The reward popup is created as a child of this window once, then reused for every
            // reward event.
            var rewardPopupPrefab = ResourceManager.CreateGUIPrefab(GUIPrefabPaths.AchievementPopup, this.gameObject);
            rewardPopup = rewardPopupPrefab.GetComponent<AchievementRewardPopup>();
        }

        protected override void OnEnable()
        {
            UIEventListener.Get(closeButton.gameObject).onClick += Close;
            EventGenerator.instance.OnAchievementNetworkEvent += OnAchievement;
            EventGenerator.instance.OnAchievementRewardEvent += OnEventShowAchievementReward;
        }

        protected override void OnDisable()
        {
            UIEventListener.Get(closeButton.gameObject).onClick -= Close;
            EventGenerator.instance.OnAchievementNetworkEvent -= OnAchievement;
            EventGenerator.instance.OnAchievementRewardEvent -= OnEventShowAchievementReward;
        }

        
        private void OnAchievement(AchievementNetworkEventType eventType, ErrorCodes errorCode)
        {
            UpdateState();
        }

        private void UpdateState()
        {
            var progress = GuideQuestUtil.GetProgress();

            // Hides every listed object once progress reaches the last step, and shows them again
            // otherwise.
            foreach (var element in disableOnLastQuest)
            {
                element.SetActive(!progress.isLastStep);
            }
        }

        private void Close(GameObject go)
        {
            GUIManager.instance.CloseWindow(WindowType.GuideQuestPopup);
        }

        public override bool OpenWindow()
        {
            InputController.instance.PushPopup(Close, false);
            UpdateState();
            return base.OpenWindow();
        }

        public override bool CloseWindow()
        {
            InputController.instance.RemoveAtPopupAction(Close);
            return base.CloseWindow();
        }

        private void OnEventShowAchievementReward(int managedAchievementId)
        {
            AchieveData data = AchieveDataManager.instance.GetDataByManagedAchievementId(managedAchievementId);
            // Reward events whose managed id has no data are ignored.
            if (data != null)
                rewardPopup.OpenPopup(data);
        }
    }
}
