// Stand-in for Unity Analytics (UnityEngine.Analytics): a service, not rebuilt; it records and prints each custom event.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static readonly List<(string name, Dictionary<string, object> data)> events = new List<(string name, Dictionary<string, object> data)>();

		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			var data = eventData == null ? new Dictionary<string, object>() : new Dictionary<string, object>(eventData);
			events.Add((customEventName, data));
			Console.WriteLine("Analytics event: " + customEventName + " {" + string.Join(", ", data.Select(p => p.Key + ": " + Convert.ToString(p.Value, CultureInfo.InvariantCulture))) + "}");
		}
	}
}
