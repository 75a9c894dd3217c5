using System.Collections.Generic;

/// <summary>
/// The side stories the lord has read, and those whose reward he got: the server's list at login,
/// then each story read and each reward got.
/// </summary>
public class SubScenarioClearManager
{
	private static SubScenarioClearManager _instance;

	public static SubScenarioClearManager instance
	{
		get { return _instance ?? (_instance = new SubScenarioClearManager()); }
	}

	private readonly HashSet<int> _readStories = new HashSet<int>();
	private readonly HashSet<int> _rewardStories = new HashSet<int>();

	public void VerifyStoryListData(ReadSubStoryInfo info)
	{
		if (info == null)
			return;

		_readStories.Add(info.ss_code);
		if (info.is_reward)
			_rewardStories.Add(info.ss_code);
	}

	public void ReadStoryResponse(int subStoryCode)
	{
		_readStories.Add(subStoryCode);
	}

	public void SubScenarioRewardGet(int subStoryCode)
	{
		_readStories.Add(subStoryCode);
		_rewardStories.Add(subStoryCode);
	}
}
