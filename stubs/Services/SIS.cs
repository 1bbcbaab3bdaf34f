// Stand-in for the Simple IAP System store plugin (SIS): funds and player data kept in PlayerPrefs; nothing is ever bought here.
using SimpleJSON;
using UnityEngine;

namespace SIS
{
	public static class DBManager
	{
		// A fund nobody set reads 0 (unpaid).
		public static int GetFunds(string currency) => PlayerPrefs.GetInt("SIS.funds." + currency);

		public static void SetFunds(string currency, int value)
		{
			PlayerPrefs.SetInt("SIS.funds." + currency, value);
			PlayerPrefs.Save();
		}

		// Never null: an unknown key gives an empty node, which reads 0.
		public static JSONNode GetPlayerData(string id) => new JSONData(PlayerPrefs.GetString("SIS.data." + id));

		public static void SetPlayerData(string id, JSONNode data)
		{
			PlayerPrefs.SetString("SIS.data." + id, data == null ? "" : data.Value);
			PlayerPrefs.Save();
		}
	}

	public static class UIButtonScene
	{
		// Set by the store scene when the player comes back; mainMenu reads and clears it.
		public static bool shop;
	}
}
