// Stand-in for the Flurry analytics SDK's Flurry: sends nothing; records sessions and events in
// Records and logs each one.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Analytics
{
	public class Flurry : MonoSingleton<Flurry>, IAnalytics
	{
		readonly List<string> records = new List<string>();
		readonly HashSet<string> timedEvents = new HashSet<string>();

		// One line each: "session ...", "event NAME {k=v, ...}", "begin NAME", "end NAME".
		public IReadOnlyList<string> Records => records;

		public LogLevel LogLevel { get; private set; }

		public void SetLogLevel(LogLevel level) => LogLevel = level;

		public void StartSession(string iOSApiKey, string androidApiKey) => Record("session ios:" + iOSApiKey + " android:" + androidApiKey);

		public EventRecordStatus LogEvent(string eventName, Dictionary<string, string> parameters)
		{
			Record("event " + eventName + " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}");
			return EventRecordStatus.Recorded;
		}

		public EventRecordStatus BeginLogEvent(string eventName)
		{
			timedEvents.Add(eventName);
			Record("begin " + eventName);
			return EventRecordStatus.Recorded;
		}

		// A timed event never begun is not recorded (nor logged).
		public EventRecordStatus EndLogEvent(string eventName)
		{
			if (!timedEvents.Remove(eventName))
				return EventRecordStatus.Failed;
			Record("end " + eventName);
			return EventRecordStatus.Recorded;
		}

		void Record(string line)
		{
			records.Add(line);
			Debug.Log("Flurry: " + line);
		}
	}
}
