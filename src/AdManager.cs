/*
 * Wraps the Heyzap SDK for interstitial and rewarded video ads, and only acts on Android and iOS
 * players; on other platforms the calls do nothing or report success. Init starts the SDK,
 * installs two display listeners and fetches one ad of each kind. The SDK calls the listeners with
 * state strings. The interstitial listener shows the first available ad while
 * Controller.canPlayStartingAd is set, and the rewarded listener raises RewardedVideoSeenComplete
 * when a video finishes. Each show call fetches again so the next ad is ready, and interstitials
 * are skipped whenever Controller.isProVersion is true.
 */
using UnityEngine;
using System;

public static class AdManager {
	private static string heyzapPublisherId = "YOUR_HEYZAP_PUBLISHER_ID";

	private static HZInterstitialAd.AdDisplayListener interstialListener = delegate(string adState, string adTag) {
		if (adState.Equals("show"))
        {
        }
        if (adState.Equals("hide"))
        {
        }
        if (adState.Equals("click"))
        {
        }
        if (adState.Equals("failed"))
        {
			Debug.Log("ad failed state= " + adState);
        }
        if (adState.Equals("available"))
        {
			Debug.Log("ad fetched= " + adState);
			// The flag is cleared right after the show, so the fetch that ShowInterstial starts
			// does not cause a second automatic show when it reports "available".
			if(Controller.canPlayStartingAd)
			{
				ShowInterstial();
				Controller.canPlayStartingAd = false;
			}
        }
        if (adState.Equals("fetched_failed"))
        {
			Debug.Log("ad fetch failed state= " + adState);
        }
        if (adState.Equals("audio_starting"))
        {
        }
        if (adState.Equals("audio_finished"))
        {
        }
	};

	/// <summary>
	/// Only a completed video reaches subscribers; an incomplete result gives nothing.
	/// </summary>
	private static HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
		if (adState.Equals("show"))
        {
        }
        if (adState.Equals("hide"))
        {
        }
        if (adState.Equals("click"))
        {
        }
        if (adState.Equals("failed"))
        {
			Debug.Log("heyzap failed to load");
        }
        if (adState.Equals("available"))
        {
        }
        if (adState.Equals("fetched_failed"))
        {
			Debug.Log("heyzap fetching failed");
        }
       	if (adState.Equals("incentivized_result_complete"))
        {
			// The event has no subscribers until RegisterRewardVideoCompletion is called, hence
			// the null check.
			if(RewardedVideoSeenComplete != null)
			{
				RewardedVideoSeenComplete();
			}
			//Give the user the item
        }
        if (adState.Equals("incentivized_result_incomplete"))
        {
			//Do not give the user the item
        }
	};

	public delegate void AdManagerDelegate();
	public static event AdManagerDelegate RewardedVideoSeenComplete;

	public static void Init()
	{
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			HeyzapAds.start(heyzapPublisherId, HeyzapAds.FLAG_NO_OPTIONS);
			HZIncentivizedAd.setDisplayListener(listener);
			HZInterstitialAd.setDisplayListener(interstialListener);
			CacheInterstial();
			CacheRewardedVideo();
		}
	}

	public static void RegisterRewardVideoCompletion(AdManagerDelegate del)
	{
		// Clearing first keeps at most one subscriber, so a handler registered earlier cannot be
		// rewarded as well.
		UnRegisterRewardVideoCompletion();
		RewardedVideoSeenComplete +=del;
	}

	public static void UnRegisterRewardVideoCompletion()
	{
		if(RewardedVideoSeenComplete != null)
		{
			RewardedVideoSeenComplete = null;
		}
	}

	public static bool IsRewardedVideoAvailable()
	{
		// When nothing is ready, this also starts a fetch so a later check can succeed. On other
		// platforms it reports true, so callers go ahead as if a video were ready.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			bool val = HZIncentivizedAd.isAvailable();
			if(!val)
			{
				CacheRewardedVideo();
			}
			return val;
		} else {
			return true;
		}
	}

	public static bool ShowRewardedVideo()
	{
		// On other platforms this returns true without showing anything and without raising
		// RewardedVideoSeenComplete.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if(IsRewardedVideoAvailable())
			{
				HZIncentivizedAd.show();
				CacheRewardedVideo();
				return true;
			} else {
				return false;
			}
		} else {
			return true;
		}
	}

	public static void CacheRewardedVideo()
	{
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Fetches only when nothing is cached, so repeated calls do not stack requests.
			if(!HZIncentivizedAd.isAvailable())
			{
				HZIncentivizedAd.fetch();
			}
		}
	}

	private static void CacheInterstial()
	{
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if(!Controller.isProVersion)
			{
				HZInterstitialAd.fetch();
			}
		}
	}

	public static void ShowInterstial()
	{
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if(!Controller.isProVersion)
			{
				Debug.Log("Ad Show Interstial");
				HZInterstitialAd.show();
				CacheInterstial();
			}
		}
	}
}
