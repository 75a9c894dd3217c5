using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The PVP menu (WindowType.PVP): the lord's rank and honour points and the heroes of his attack team
/// (PVPManager). Opening it asks the server for the rank again.
/// </summary>
public class PVPGUI : LobbyMenuGUI
{
	[SerializeField] private UILabel uiRank;
	[SerializeField] private UILabel uiHonourPoint;
	[SerializeField] private UILabel uiTeam;

	protected override void Awake()
	{
		base.Awake();
		EventGenerator.instance.OnPVPNetworkEvent += OnPVPNetworkEvent;
	}

	protected override void OnDestroy()
	{
		if (EventGenerator.instance != null)
			EventGenerator.instance.OnPVPNetworkEvent -= OnPVPNetworkEvent;
	}

	public override bool OpenWindow()
	{
		ShowRank();

		List<string> names = new List<string>();
		foreach (InventoryCreatureData creature in PVPManager.instance.myPVPTeam.GetAllCreatureDatas())
			names.Add(creature.name);
		uiTeam.text = string.Join("\n", names.ToArray());

		NetworkManager.instance.SendGetMyPVPRankingInfo();
		return base.OpenWindow();
	}

	private void ShowRank()
	{
		PVPRankInfo rankInfo = PVPManager.instance.myRankInfo;
		uiRank.text = string.Format("Rank {0}", rankInfo.rank);
		uiHonourPoint.text = string.Format("Honour {0}", rankInfo.honourPoint);
	}

	private void OnPVPNetworkEvent(PVPNetworkEventType type, ErrorCodes error)
	{
		if (type == PVPNetworkEventType.GetMyRankingInfoSucceeded)
			ShowRank();
	}
}
