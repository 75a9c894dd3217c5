using UnityEngine;

/// <summary>
/// A reward's icon, as the reward lists and shop rows show it: what the reward is (the icon of the equipment,
/// monster, gene's creature, item or shop row, through the portrait uiRewardIcon, which also carries the
/// level label), or the currency's icon for a cost, and how many (the count label).
/// A count shows when it is above 0: genes, items, gacha and monsters always show theirs; equipment, a
/// contents-shop gacha and a cost only when the caller asks (isShowCount; the reward list shows a cost's
/// amount beside the icon itself).
/// </summary>
public class RewardIcon : MonoBehaviour
{
	[SerializeField] private PortraitIconBase _uiRewardIcon;
	[SerializeField] private UISprite uiCostIcon;
	[SerializeField] private UILabel uiCount;

	public PortraitIconBase uiRewardIcon
	{
		get { return _uiRewardIcon; }
	}

	public void ShowIconAsEquipment(int equipId, bool isShowLevel, int level = -1, bool isShowCount = false)
	{
		EquipTable equipTable = EquipTableManager.GetData(equipId);
		if (equipTable == null)
			Debug.LogWarning("RewardIcon: no equipment " + equipId);
		ShowPortrait(AtlasManager.GetAtlasSelf(AtlasType.EquipIcon), equipTable != null ? equipTable.equipIcon : null);
		_uiRewardIcon.UpdateDisplayAtLevel(isShowLevel ? level : 0);
		ShowCount(1, isShowCount);
	}

	public void ShowIconAsMonster(int monsterId, bool isShowLevel, int level = -1, int count = 0)
	{
		MonsterData monsterData = MonsterDataManager.GetData(monsterId);
		if (monsterData == null)
			Debug.LogWarning("RewardIcon: no monster " + monsterId);
		ShowCreature(monsterData != null ? monsterData.creatureid : 0);
		_uiRewardIcon.UpdateDisplayAtLevel(isShowLevel ? level : 0);
		ShowCount(count, true);
	}

	public void ShowIconAsGene(GeneData geneData, int count)
	{
		if (geneData == null)
			Debug.LogWarning("RewardIcon: no gene");
		ShowCreature(geneData != null ? geneData.geneID : 0);
		_uiRewardIcon.UpdateDisplayAtLevel(0);
		ShowCount(count, true);
	}

	public void ShowIconAsItem(ItemData itemData, int count)
	{
		if (itemData == null)
			Debug.LogWarning("RewardIcon: no item");
		ShowPortrait(AtlasManager.GetAtlasSelf(AtlasType.ItemIcon), itemData != null ? itemData.icon : null);
		_uiRewardIcon.UpdateDisplayAtLevel(0);
		ShowCount(count, true);
	}

	public void ShowIconAsGacha(RewardType rewardType, int shopId, int count)
	{
		ShopData shopData = ShopDataManager.GetData(shopId);
		if (shopData == null)
			Debug.LogWarning("RewardIcon: no shop row " + shopId + " for " + rewardType);
		ShowPortrait(AtlasManager.GetAtlasAsShopData(shopData), SpriteManager.GetSpriteAsShopData(shopData));
		_uiRewardIcon.UpdateDisplayAtLevel(0);
		ShowCount(count, true);
	}

	/// <summary>
	/// Shows a gacha of a contents shop: the contents shop row's icon (its display, an atlas table row) and,
	/// when isShowCount, the count. The two flags before it (every caller passes false) choose looks of the
	/// art; nothing is drawn here, so they change nothing.
	/// </summary>
	public void ShowIconAsGachaContentShop(RewardType rewardType, int shopId, int count, bool look1, bool look2, bool isShowCount)
	{
		ShopContentsData shopContentsData = ShopContentsDataManager.GetData(shopId);
		if (shopContentsData == null)
			Debug.LogWarning("RewardIcon: no contents shop row " + shopId + " for " + rewardType);
		string display = shopContentsData != null ? shopContentsData.display : null;
		ShowPortrait(AtlasManager.GetAtlasAsAtalsTableSprite(display), SpriteManager.GetSpriteAsAtlasTableDisplay(display));
		_uiRewardIcon.UpdateDisplayAtLevel(0);
		ShowCount(count, isShowCount);
	}

	/// <summary>
	/// Shows a currency (gold, rubies, coins, ...): its icon (SpriteManager.GetShopMoneyIconName) and, when
	/// isShowCount, the amount. The four flags before it (every caller passes false) choose looks of the art;
	/// nothing is drawn here, so they change nothing.
	/// </summary>
	public void ShowIconAsCost(RewardType rewardType, int amount, bool look1 = false, bool look2 = false, bool look3 = false, bool look4 = false, bool isShowCount = false)
	{
		_uiRewardIcon.gameObject.SetActive(false);
		uiCostIcon.spriteName = SpriteManager.GetShopMoneyIconName(rewardType);
		uiCostIcon.gameObject.SetActive(true);
		ShowCount(amount, isShowCount);
	}

	private void ShowCreature(int creatureId)
	{
		CreatureData creatureData = CreatureDataManager.GetData(creatureId);
		string spriteName = creatureData != null ? creatureData.creatureIcon : null;
		ShowPortrait(AtlasManager.GetAtlasAsCreatureIcon(AtlasType.PlayerIcon, spriteName), spriteName);
	}

	private void ShowPortrait(UIAtlas atlas, string spriteName)
	{
		uiCostIcon.gameObject.SetActive(false);
		_uiRewardIcon.UpdateDisplayAtIcon(atlas, spriteName);
		_uiRewardIcon.gameObject.SetActive(true);
	}

	private void ShowCount(int count, bool isShown)
	{
		uiCount.text = count.ToString();
		uiCount.gameObject.SetActive(isShown && count > 0);
	}
}
