using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's sounds. Nothing is heard here (the engine plays no sound): each request is kept, newest
/// last, so what the game asked for can be seen.
/// </summary>
public partial class SoundManager
{
	private static SoundManager _instance;

	private static SoundManager instance
	{
		get { return _instance ?? (_instance = new SoundManager()); }
	}

	/// <summary>How many requests are kept.</summary>
	public const int KeptRequests = 100;

	private readonly List<string> requests = new List<string>();

	/// <summary>The sounds asked for, oldest first (the last KeptRequests of them), e.g. "Touch:ButtonOK".</summary>
	public static IList<string> played
	{
		get { return instance.requests.AsReadOnly(); }
	}

	private static void Keep(string request)
	{
		List<string> list = instance.requests;
		list.Add(request);
		if (list.Count > KeptRequests)
			list.RemoveAt(0);
	}

	/// <summary>The sound of a touch on a button or popup.</summary>
	public static void PlayTouchSound(UITouchSoundType type)
	{
		Keep("Touch:" + type);
	}
}
