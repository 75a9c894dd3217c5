/*
 * Shows the name, description and icon of one ShopData. Its detail button opens a
 * RewardDetailPopup for that item. Set stores the data and redraws; null clears both labels. When
 * useCustomIcon is set, the icon is never touched, so a sprite assigned in the scene stays.
 */
using UnityEngine;


namespace IXMERO.UI.Shop
{
    public class ShopDataDisplay : MonoBehaviour
    {
        private ShopData data;

        public UILabel dataName;
        public UILabel desc;
        public UISprite icon;
        public UIButton detailButton;
        public bool useCustomIcon;

        private void OnEnable()
        {
            UIEventListener.Get(detailButton.gameObject).onClick += OnDetailButtonPressed;
        }

        private void OnDisable()
        {
            UIEventListener.Get(detailButton.gameObject).onClick -= OnDetailButtonPressed;
        }

        private void OnDetailButtonPressed(GameObject go)
        {
            if (data != null)
            {
                // Raises the create event, then immediately looks up the window from GUIManager
                // and passes it the reward type and shop id.
                EventGenerator.instance.UpdateGUI(GUIEventType.Create, WindowType.RewardDetailPopup);

                //find the created window
                RewardDetailPopup window = GUIManager.instance.GetWindow(WindowType.RewardDetailPopup) as RewardDetailPopup;
                // itemCategory is cast to ShopItemCategory before being mapped to a RewardType.
                window.UpdateDisplay(GetRewardTypeForShopItemCategory((ShopItemCategory)data.itemCategory), data.shopId);
            }
            else
            {
            }
        }

        public void Set(ShopData data)
        {
            this.data = data;
            UpdateData();
        }

        private void UpdateData()
        {
            if (data != null)
            {
                SetData();
            }
            else
            {
                SetNullData();
            }
        }

        private void SetData()
        {
            dataName.text = data.name;
            desc.text = data.desc;
            // Atlas and sprite both come from the shop data unless a custom icon is used.
            if (!useCustomIcon)
            {
                icon.atlas = AtlasManager.GetAtlasAsShopData(data);
                icon.spriteName = SpriteManager.GetSpriteAsShopData(data);
            }
        }

        private void SetNullData()
        {
            dataName.text = string.Empty;
            desc.text = string.Empty;
            if (!useCustomIcon)
            {
                // Only the sprite name changes; the atlas from the last data stays assigned.
                icon.spriteName = "none";
            }

        }

        /// <summary>
        /// Gacha and GachaSet map to RewardType.Gacha. Every other category maps to None.
        /// </summary>
        private static RewardType GetRewardTypeForShopItemCategory(ShopItemCategory category)
        {
            switch(category)
            {
                case ShopItemCategory.Gacha:
                case ShopItemCategory.GachaSet:
                    return RewardType.Gacha;

                default:
                    return RewardType.None;
            }
        }
    }
}
