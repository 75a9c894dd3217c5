/// <summary>
/// A gacha's show: what was drawn (the product, or the contents shop's, with the equipment and the
/// items with their counts), shown in the gacha window, and the window to go back to after it.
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

	private ShopData _shopData;
	private ShopContentsData _shopContentsData;
	private InventoryEquipmentData[] _equipmentDatas = new InventoryEquipmentData[0];
	private InventoryItemData[] _itemDatas = new InventoryItemData[0];
	private int[] _itemCounts = new int[0];
	private WindowType _returnWindowType = WindowType.None;
	private bool _isDirecting;

	public ShopData shopData { get { return _shopData; } }

	public ShopContentsData shopContentsData { get { return _shopContentsData; } }

	public InventoryEquipmentData[] equipmentDatas { get { return _equipmentDatas; } }

	public InventoryItemData[] itemDatas { get { return _itemDatas; } }

	/// <summary>
	/// How many of each drawn item came (itemDatas[i]).
	/// </summary>
	public int[] itemCounts { get { return _itemCounts; } }

	public WindowType returnWindowType { get { return _returnWindowType; } }

	public bool isDirecting { get { return _isDirecting; } }

	/// <summary>
	/// Keeps what was drawn and opens the gacha window to show it.
	/// </summary>
	public void StartDirection(ShopData shopData, ShopContentsData shopContentsData, InventoryEquipmentData[] equipmentDatas, InventoryItemData[] itemDatas, int[] itemCounts, WindowType returnWindowType)
	{
		_shopData = shopData;
		_shopContentsData = shopContentsData;
		_equipmentDatas = equipmentDatas ?? new InventoryEquipmentData[0];
		_itemDatas = itemDatas ?? new InventoryItemData[0];
		_itemCounts = itemCounts ?? new int[0];
		_returnWindowType = returnWindowType;
		_isDirecting = true;

		if (GUIManager.instance != null)
		{
			GUIManager.instance.OpenWindow(WindowType.Gacha);
		}
	}

	/// <summary>
	/// The show is over: the gacha window closes and the window it came from opens again.
	/// </summary>
	public void EndDirection()
	{
		if (_isDirecting == false)
		{
			return;
		}
		_isDirecting = false;

		GUIManager guiManager = GUIManager.instance;
		if (guiManager == null)
		{
			return;
		}
		guiManager.CloseWindow(WindowType.Gacha);
		if (_returnWindowType != WindowType.None)
		{
			guiManager.OpenWindow(_returnWindowType);
		}
	}
}
