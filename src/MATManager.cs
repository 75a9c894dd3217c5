using System.Collections.Generic;

/// <summary>
/// Install attribution (mobile app tracking): the user it is measured for and the milestones
/// measured. The attribution SDK is not in this build, so the measured milestones are kept here
/// (and logged) rather than reported.
/// </summary>
public class MATManager
{
	/// <summary>
	/// The milestones measured.
	/// </summary>
	public enum MATMeasureType
	{
		Login,
		TutorialComplete,
		ClearedDungeon_2_4,
	}

	/// <summary>
	/// A measured milestone with its values.
	/// </summary>
	public class MeasuredEvent
	{
		public MATMeasureType type;
		public string userId;
		public object[] values;
	}

	private static MATManager _instance;

	public static MATManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new MATManager();
			}
			return _instance;
		}
	}

	private string _userId = string.Empty;
	private readonly List<MeasuredEvent> _measuredEvents = new List<MeasuredEvent>();

	/// <summary>
	/// The user measured from now on (empty after log-out).
	/// </summary>
	public void SetUserID(string userId)
	{
		_userId = userId ?? string.Empty;
	}

	public void MeasureEvent(MATMeasureType type, params object[] values)
	{
		MeasuredEvent measured = new MeasuredEvent();
		measured.type = type;
		measured.userId = _userId;
		measured.values = values ?? new object[0];
		_measuredEvents.Add(measured);
		UnityEngine.Debug.Log(string.Format("[MAT] {0} {1}", type, string.Join(",", measured.values)));
	}
}
