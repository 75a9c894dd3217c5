using System.Collections.Generic;

/// <summary>
/// The heroes a purchase or a mail gave, queued to be shown one after another in the hero reward
/// popup.
/// </summary>
public class RewardPopupManager
{
	private static RewardPopupManager _instance;

	public static RewardPopupManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new RewardPopupManager();
			}
			return _instance;
		}
	}

	public class RewardHero
	{
		public InventoryCreatureData creature;
		public RecruitType recruitType;
	}

	private readonly Queue<RewardHero> _rewardHeroes = new Queue<RewardHero>();

	public void AddRewardHero(InventoryCreatureData creature, RecruitType recruitType)
	{
		if (creature == null)
		{
			return;
		}
		RewardHero rewardHero = new RewardHero();
		rewardHero.creature = creature;
		rewardHero.recruitType = recruitType;
		_rewardHeroes.Enqueue(rewardHero);
	}

	/// <summary>
	/// Shows the next hero queued in the popup; the popup calls it again when closed, until none is
	/// left.
	/// </summary>
	public void PlayReward()
	{
		if (_rewardHeroes.Count == 0)
		{
			return;
		}

		_rewardHeroes.Dequeue();
		if (GUIManager.instance != null)
		{
			GUIManager.instance.OpenWindow(WindowType.RewardRecruitPopup);
		}
	}
}
