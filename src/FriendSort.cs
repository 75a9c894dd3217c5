using System.Collections.Generic;

public static class FriendSort
{
	/// <summary>
	/// The friends whose lent hero has the highest grade first; a friend with no hero last.
	/// </summary>
	public class DecreaseGradeTypes : IComparer<FriendInfo>
	{
		public int Compare(FriendInfo a, FriendInfo b)
		{
			return GetGrade(b).CompareTo(GetGrade(a));
		}

		private static int GetGrade(FriendInfo friendInfo)
		{
			if (friendInfo == null || friendInfo.firstCreatureData == null)
			{
				return int.MinValue;
			}
			return (int)friendInfo.firstCreatureData.grade;
		}
	}
}
