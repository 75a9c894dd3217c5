/// <summary>
/// The dungeon screens' steps (GUIManager.dungeonGUIManager): a region's dungeon list, and the fight once
/// the server let it start.
/// </summary>
public class DungeonGUIManager
{
	public void OnEnterDungeonList(int regionId)
	{
		DungeonManager.instance.curRegionId = regionId;
		GUIManager.instance.OpenWindow(WindowType.DungeonList);
	}

	public void OnStartGameCompleted()
	{
		GameApp.instance.ChangeScene(GameSceneType.Dungeon);
	}
}
