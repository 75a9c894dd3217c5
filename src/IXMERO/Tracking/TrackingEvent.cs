using System.Collections.Generic;

namespace IXMERO.Tracking
{
	/// <summary>
	/// One analytics event: its type and its parameters. Send hands it to every registered back end
	/// that accepts it.
	/// </summary>
	public abstract class TrackingEvent
	{
		private readonly string _eventType;
		private readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();

		protected TrackingEvent(string eventType)
		{
			_eventType = eventType;
		}

		public string eventType { get { return _eventType; } }

		public Dictionary<string, object> parameters { get { return _parameters; } }

		/// <summary>
		/// Adds a parameter; a null value is left out, so back ends never see empty fields.
		/// </summary>
		protected void SetParameter(string key, object value)
		{
			if (value == null)
			{
				_parameters.Remove(key);
				return;
			}
			_parameters[key] = value;
		}

		public void Send()
		{
			AnalyticsDispatcher.instance.Dispatch(this);
		}
	}

	public partial class AnalyticsDispatcher
	{
		private static AnalyticsDispatcher _instance;

		public static AnalyticsDispatcher instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new AnalyticsDispatcher();
				}
				return _instance;
			}
		}

		private readonly List<AnalyticsService> _services = new List<AnalyticsService>();
		private string _userId;

		public void Register(AnalyticsService service)
		{
			if (service == null || _services.Contains(service))
			{
				return;
			}
			_services.Add(service);
			if (_userId != null)
			{
				service.SetUserId(_userId);
			}
		}

		/// <summary>
		/// Sends the event to each back end that accepts it; one failing back end does not keep the
		/// event from the others.
		/// </summary>
		public void Dispatch(TrackingEvent trackingEvent)
		{
			foreach (AnalyticsService service in _services.ToArray())
			{
				try
				{
					if (service.ProcessEvent(trackingEvent) == false)
					{
						continue;
					}
					string result = service.SendCustomEvent(trackingEvent.eventType, new Dictionary<string, object>(trackingEvent.parameters));
					UnityEngine.Debug.Log(string.Format("[Tracking] {0} {1}", trackingEvent.eventType, result));
				}
				catch (System.Exception e)
				{
					UnityEngine.Debug.LogError(string.Format("[Tracking] {0} failed: {1}", trackingEvent.eventType, e.Message));
				}
			}
		}

		public void SetUserId(string id)
		{
			_userId = id;
			foreach (AnalyticsService service in _services)
			{
				service.SetUserId(id);
			}
		}
	}
}
