// Stand-in for Unity Ads (UnityEngine.Advertisements): a service, not rebuilt; it records what was asked and shows nothing.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isInitialized;
		// Placement of each ad shown, "" for the default one, for the host to print.
		public static readonly List<string> shows = new List<string>();

		public static void Initialize(string gameId, bool testMode) => isInitialized = true;

		// A placeholder ad is always ready once the service is initialised.
		public static bool IsReady() => isInitialized;

		public static void Show() => Show("");

		public static void Show(string placementId)
		{
			if (isInitialized) shows.Add(placementId ?? "");
		}
	}
}
