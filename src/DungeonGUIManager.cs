/// <summary>
/// The dungeon screens' steps (GUIManager.dungeonGUIManager): a region's dungeon list, and the fight once
/// the server let it start.
/// </summary>
public class DungeonGUIManager
{
	/// <summary>The region becomes the current one and its dungeon list opens.</summary>
	public void OnEnterDungeonList(int regionId)
	{
		DungeonManager.instance.curRegionId = regionId;
		GUIManager.instance.OpenWindow(WindowType.DungeonList);
	}

	/// <summary>The start was answered: the dungeon scene is entered.</summary>
	public void OnStartGameCompleted()
	{
		GameApp.instance.ChangeScene(GameSceneType.Dungeon);
	}
}
