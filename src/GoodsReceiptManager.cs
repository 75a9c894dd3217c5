/// <summary>
/// The laboratory's receipt tool (it gives energy): used a number of times a day.
/// </summary>
public class GoodsReceiptManager : LaboratoryToolManager
{
	private static GoodsReceiptManager _instance;

	public static GoodsReceiptManager instance
	{
		get { return _instance ?? (_instance = new GoodsReceiptManager()); }
	}

	public GoodsReceiptType type = GoodsReceiptType.Energy;

	public void InitDataFromServer(GoodsReceiptType type, int level, int exp, int useCount, int cashCount)
	{
		this.type = type;
		SetState(level, exp, cashCount);
		this.useCount = useCount;
	}

	public void ResultOfReceipt(GoodsReceiptType type, int level, int exp, int useCount, int cashCount)
	{
		InitDataFromServer(type, level, exp, useCount, cashCount);
	}
}
