using UnityEngine;

namespace TeamUtility.IO
{
	/// <summary>
	/// The game's store under Controller. Each value is kept in PlayerPrefs as it is.
	/// </summary>
	public static class KTPlayerPrefs {

		public static int GetInt(string key)
		{
			return PlayerPrefs.GetInt(key);
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}

		public static string GetString(string key)
		{
			return PlayerPrefs.GetString(key);
		}

		public static void SetString(string key, string value)
		{
			PlayerPrefs.SetString(key, value);
		}
	}
}
