using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The PVP menu (WindowType.PVP): the lord's rank and honour points and the heroes of his attack team
/// (PVPManager).
/// </summary>
public class PVPGUI : LobbyMenuGUI
{
	[SerializeField] private UILabel uiRank;
	[SerializeField] private UILabel uiHonourPoint;
	[SerializeField] private UILabel uiTeam;

	public override bool OpenWindow()
	{
		PVPRankInfo rankInfo = PVPManager.instance.myRankInfo;
		uiRank.text = string.Format("Rank {0}", rankInfo.rank);
		uiHonourPoint.text = string.Format("Honour {0}", rankInfo.honourPoint);

		List<string> names = new List<string>();
		foreach (InventoryCreatureData creature in PVPManager.instance.myPVPTeam.GetAllCreatureDatas())
			names.Add(creature.name);
		uiTeam.text = string.Join("\n", names.ToArray());
		return base.OpenWindow();
	}
}
