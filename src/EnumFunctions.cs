using System;

public class EnumFunctions
{
	private static EnumFunctions _instance;

	public static EnumFunctions instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new EnumFunctions();
			}
			return _instance;
		}
	}

	public RewardType GetRewardType(ServerResourceType resourceType)
	{
		return ScoreGradeReward.ToRewardType(resourceType);
	}

	/// <summary>
	/// The server resource of a shop product's item category (the two share their values); None for a
	/// category with no resource.
	/// </summary>
	public ServerResourceType GetServerResourceType(ShopItemCategory category)
	{
		if (Enum.IsDefined(typeof(ServerResourceType), (int)category))
		{
			return (ServerResourceType)(int)category;
		}
		return ServerResourceType.None;
	}
}
