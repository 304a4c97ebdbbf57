// Stand-in for the Unity Analytics service: prints each event.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult
	{
		Ok
	}

	public static class Analytics
	{
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			// Only prints the event and always returns Ok, unlike Unity, which sends it and can
			// report failures.
			Console.WriteLine("analytics " + customEventName + string.Concat(eventData.Select(p => " " + p.Key + "=" + Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
			return AnalyticsResult.Ok;
		}
	}
}
