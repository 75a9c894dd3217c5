/// <summary>
/// Four reward kinds numbered 0 to 3, with Max equal to 4.
/// </summary>
public enum PVPRewardItemType
{
	Gold,
	MansStone,
	Cash,
	Gacha,
	Max
}
