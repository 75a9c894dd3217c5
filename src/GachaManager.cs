/// <summary>
/// A gacha's show, in the gacha window.
/// </summary>
public class GachaManager
{
	private static GachaManager _instance;

	public static GachaManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GachaManager();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Opens the gacha window through GUIManager, which first creates the window from its prefab if
	/// it does not exist yet; when no GUIManager is found, the call does nothing.
	/// </summary>
	public void StartDirection(ShopData shopData, ShopContentsData shopContentsData, InventoryEquipmentData[] equipmentDatas, InventoryItemData[] itemDatas, int[] itemCounts, WindowType returnWindowType)
	{
		if (GUIManager.instance != null)
		{
			GUIManager.instance.OpenWindow(WindowType.Gacha);
		}
	}
}
