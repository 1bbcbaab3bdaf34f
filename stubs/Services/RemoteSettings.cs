// Stand-in for Unity Remote Settings: a service, not rebuilt; it returns the values the host set, else the defaults.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class RemoteSettings
	{
		public static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void Set(string key, object value) => values[key] = value;

		public static int GetInt(string key, int defaultValue) =>
			values.TryGetValue(key, out var v) && v != null ? Convert.ToInt32(v, CultureInfo.InvariantCulture) : defaultValue;

		public static bool GetBool(string key, bool defaultValue) =>
			values.TryGetValue(key, out var v) && v != null ? Convert.ToBoolean(v, CultureInfo.InvariantCulture) : defaultValue;
	}
}
