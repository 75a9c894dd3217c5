/// <summary>
/// The laboratory's tools, in the order the laboratory info lists them (info[0] to info[2]; the
/// gene culture is info[3]).
/// </summary>
public enum GoodsCollectionLaboraty
{
	Collection = 0,
	DrawCuts = 1,
	Receipt = 2,
}

public enum GoodsCollectionType
{
	Gold,
}

public enum GoodsDrawCutsType
{
	ManaStone,
}

public enum GoodsReceiptType
{
	Energy,
}

public enum GeneCultureType
{
	Gene,
}
