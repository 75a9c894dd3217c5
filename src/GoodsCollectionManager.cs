/// <summary>
/// The laboratory's collection tool (it gathers gold): ready again after a time.
/// </summary>
public class GoodsCollectionManager : LaboratoryToolManager
{
	/// <summary>
	/// One lazily made instance holds the collection tool's state; login data and each collection's
	/// reply both go through InitDataFromServer, which sets type, level, experience, paid count and
	/// wait.
	/// </summary>
	private static GoodsCollectionManager _instance;

	public static GoodsCollectionManager instance
	{
		get { return _instance ?? (_instance = new GoodsCollectionManager()); }
	}

	public GoodsCollectionType type = GoodsCollectionType.Gold;

	public void InitDataFromServer(GoodsCollectionType type, int level, int exp, int leftTime, int cashCount)
	{
		this.type = type;
		SetState(level, exp, cashCount);
		SetLeftTime(leftTime);
	}

	public void ResultOfCollection(GoodsCollectionType type, int level, int exp, int leftTime, int cashCount)
	{
		// The reply carries the whole tool state, so it is applied exactly like the login data.
		InitDataFromServer(type, level, exp, leftTime, cashCount);
	}
}
