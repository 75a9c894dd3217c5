/// <summary>
/// The kind of a point sent to friends as mail (Packet_SEND_MAIL.item_type). Its value is the
/// ServerResourceType the mail arrives as: the friendship points.
/// </summary>
public enum RewardIconType : byte
{
	RewardType_GoldMineral = (byte)ServerResourceType.FriendShipPoint,
}
