/// <summary>
/// Whose camp the state managers answer for: the player's own, or, while GUIManager shows a visited
/// lord's camp (SetVisitMode), that lord's. The managers keep a visited lord's lord data,
/// creatures, equipment, costumes and teams in a cache of their own per lord (ClearVisitCache
/// empties it before a visit is loaded), and the player's own state is left as it was.
/// </summary>
public static class InventoryVisit
{
	public static bool isVisiting
	{
		get
		{
			GUIManager manager = GUIManager.instance;
			return manager != null && manager.visitMode != VisitMode.None;
		}
	}

	public static long visitLordId
	{
		get
		{
			GUIManager manager = GUIManager.instance;
			return manager != null ? manager.visitLordId : 0L;
		}
	}
}
