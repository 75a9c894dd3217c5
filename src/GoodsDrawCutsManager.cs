/// <summary>
/// The laboratory's draw-cuts tool (it draws mana stones): used a number of times a day; the last
/// draw's multiplier is kept for the result.
/// </summary>
public class GoodsDrawCutsManager : LaboratoryToolManager
{
	private static GoodsDrawCutsManager _instance;

	public static GoodsDrawCutsManager instance
	{
		get { return _instance ?? (_instance = new GoodsDrawCutsManager()); }
	}

	public GoodsDrawCutsType type = GoodsDrawCutsType.ManaStone;
	public int lastMultiple = 0;

	public void InitDataFromServer(GoodsDrawCutsType type, int level, int exp, int useCount, int cashCount)
	{
		this.type = type;
		SetState(level, exp, cashCount);
		this.useCount = useCount;
	}

	public void ResultOfDrawCuts(GoodsDrawCutsType type, int level, int exp, int useCount, int cashCount, int multiple)
	{
		InitDataFromServer(type, level, exp, useCount, cashCount);
		lastMultiple = multiple;
	}
}
