using System.Collections.Generic;

/// <summary>
/// Install attribution (mobile app tracking): MeasureEvent records a milestone (login, tutorial
/// complete, dungeon 2-4 cleared) with its values and the user set by SetUserID, and logs it.
/// </summary>
public class MATManager
{
	public enum MATMeasureType
	{
		Login,
		TutorialComplete,
		ClearedDungeon_2_4,
	}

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
