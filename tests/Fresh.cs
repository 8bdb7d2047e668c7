using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its progress in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on a new install: empty PlayerPrefs and a Controller not yet initialized.
/// </summary>
static class Fresh {

	public static void Install(RuntimePlatform platform)
	{
		PlayerPrefs.DeleteAll();
		typeof(Controller).GetField("isInitialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		Controller.isProVersion = false;
		Controller.canPlayStartingAd = true;
		Controller.shouldSwitchToUpgrades = false;
		AdManager.UnRegisterRewardVideoCompletion();
		Application.platform = platform;
		Time.timeScale = 1;
	}

	/// <summary>
	/// The example host, as Android, at the menu after the given clicks.
	/// </summary>
	public static Host Host(params string[] lines)
	{
		Install(RuntimePlatform.Android);
		Host host = new Host();
		host.Load("Menu");
		foreach(string line in lines)
		{
			host.Run(line);
		}
		return host;
	}

	public static string Text(this Host host, string label)
	{
		return host.Find(label).GetComponent<UILabel>().text;
	}

	public static bool Shown(this Host host, string name)
	{
		return host.Find(name).activeSelf;
	}
}
