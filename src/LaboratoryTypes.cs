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

/// <summary>
/// What the collection tool gathers.
/// </summary>
public enum GoodsCollectionType
{
	Gold,
}

/// <summary>
/// What the draw-cuts tool draws.
/// </summary>
public enum GoodsDrawCutsType
{
	ManaStone,
}

/// <summary>
/// What the receipt tool gives.
/// </summary>
public enum GoodsReceiptType
{
	Energy,
}

/// <summary>
/// What the gene culture grows.
/// </summary>
public enum GeneCultureType
{
	Gene,
}
