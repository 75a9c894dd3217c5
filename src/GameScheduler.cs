using System;
using UnityEngine;

/// <summary>
/// The game's clocks, counted down each frame: the time to the server's daily reset, to midnight in
/// universal time, and to the next refresh of the timed events. When the daily reset or the event
/// refresh comes, the server is asked for the new data (GameScheduler.Network.cs). Found in the
/// scene, or created there on first use and kept across scene loads.
/// </summary>
public partial class GameScheduler : MonoBehaviour
{
	private static GameScheduler _instance;

	public static GameScheduler instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(GameScheduler)) as GameScheduler;
				if (_instance == null)
				{
					GameObject schedulerObject = new GameObject("GameScheduler");
					_instance = schedulerObject.AddComponent<GameScheduler>();
					DontDestroyOnLoad(schedulerObject);
				}
			}
			return _instance;
		}
	}

	/// <summary>
	/// Seconds to the server's daily reset (negative: none is counted).
	/// </summary>
	public float leftTimeToUpdateDailyData = -1f;
	public float leftTimeToMidnightInULT = -1f;
	public float leftTimeEvent = -1f;
	/// <summary>
	/// When the weekly PVP data is refreshed (universal time).
	/// </summary>
	public DateTime refreshPVPTime = DateTime.MinValue;

	public void SetLeftTimeToUTCMidnight(DateTime universalTime)
	{
		DateTime nextMidnight = universalTime.Date.AddDays(1);
		leftTimeToMidnightInULT = (float)(nextMidnight - universalTime).TotalSeconds;
	}

	private void Update()
	{
		float deltaTime = Time.deltaTime;

		if (CountDown(ref leftTimeToUpdateDailyData, deltaTime))
			OnDailyDataTime();

		if (CountDown(ref leftTimeToMidnightInULT, deltaTime))
			leftTimeToMidnightInULT = (float)TimeSpan.FromDays(1).TotalSeconds;

		if (CountDown(ref leftTimeEvent, deltaTime))
			OnEventTime();
	}

	private static bool CountDown(ref float leftTime, float deltaTime)
	{
		if (leftTime < 0f)
			return false;

		leftTime -= deltaTime;
		if (leftTime > 0f)
			return false;

		leftTime = -1f;
		return true;
	}

	partial void OnDailyDataTime();

	partial void OnEventTime();
}
