// Stand-in for the Heyzap ads SDK, an ad service that no registry serves and that is not rebuilt
// here. No ad is shown: fetch makes one ad available and show uses it up, and each reports to the
// display listener the states that the SDK reports. As the SDK's callbacks come later, an event
// raised while a listener is running reaches its listener after that listener returns.
using System.Collections.Generic;

public static class HeyzapAds {

	public const int FLAG_NO_OPTIONS = 0;

	private static Queue<System.Action> pending = new Queue<System.Action>();
	private static bool isReporting;

	public static void start(string publisherId, int options)
	{
	}

	internal static void Report(System.Action<string> listener, params string[] states)
	{
		foreach(string state in states)
		{
			pending.Enqueue(delegate { listener(state); });
		}
		if(isReporting)
		{
			return;
		}
		isReporting = true;
		try
		{
			while(pending.Count > 0)
			{
				pending.Dequeue()();
			}
		} finally {
			isReporting = false;
		}
	}
}

/// <summary>
/// One kind of ad: its listener and whether an ad is available.
/// </summary>
internal class HeyzapAd {

	public System.Action<string, string> listener;
	public bool isAvailable;

	public void Fetch()
	{
		isAvailable = true;
		HeyzapAds.Report(Tell, "available");
	}

	public void Show(params string[] shownStates)
	{
		if(isAvailable)
		{
			isAvailable = false;
			HeyzapAds.Report(Tell, shownStates);
		} else {
			HeyzapAds.Report(Tell, "failed");
		}
	}

	private void Tell(string state)
	{
		if(listener != null)
		{
			listener(state, "default");
		}
	}
}

public static class HZIncentivizedAd {

	public delegate void AdDisplayListener(string adState, string adTag);

	private static HeyzapAd ad = new HeyzapAd();

	public static void setDisplayListener(AdDisplayListener listener)
	{
		ad.listener = listener.Invoke;
	}

	public static void fetch()
	{
		ad.Fetch();
	}

	public static bool isAvailable()
	{
		return ad.isAvailable;
	}

	public static void show()
	{
		ad.Show("show", "incentivized_result_complete", "hide");
	}
}

public static class HZInterstitialAd {

	public delegate void AdDisplayListener(string adState, string adTag);

	private static HeyzapAd ad = new HeyzapAd();

	public static void setDisplayListener(AdDisplayListener listener)
	{
		ad.listener = listener.Invoke;
	}

	public static void fetch()
	{
		ad.Fetch();
	}

	public static void show()
	{
		ad.Show("show", "hide");
	}
}
