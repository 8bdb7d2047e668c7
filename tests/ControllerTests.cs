/*
 * Checks Controller's stored progress and AdManager's ad handling, each from a fresh install.
 * Fresh.Install empties PlayerPrefs and resets Controller's statics, and Controller.Init then
 * seeds the first-run values that the assertions compare against. AdManagerTests also captures
 * console output, so its checks depend on the exact log text that AdManager prints.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ControllerTests {

	/// <summary>
	/// xUnit builds a new instance for every fact, so each ControllerTests fact starts from a fresh
	/// desktop install.
	/// </summary>
	public ControllerTests()
	{
		Fresh.Install(RuntimePlatform.LinuxPlayer);
		Controller.Init();
	}

	[Fact]
	public void FirstRunSeedsStatsPricesAndReward()
	{
		Assert.Equal(new[] { 20, 30, 100 }, new[] { Controller.GetStrength(), Controller.GetSpeed(), Controller.GetStamina() });
		Assert.Equal(new[] { 100, 100, 100 }, new[] { Controller.GetStrengthUpgradePrice(), Controller.GetSpeedUpgradePrice(), Controller.GetStaminaUpgradePrice() });
		Assert.Equal(100, Controller.GetRewardVideoValue());
	}

	[Fact]
	public void UpgradeRaisesStatAndPointsAndDoublesPrice()
	{
		Controller.UpdateStrength();
		Controller.UpdateSpeed();
		Controller.UpdateStamina();
		// One upgrade of each stat takes strength from 20 to 26, speed from 30 to 32 and stamina
		// from 100 to 200. It sets each stat's points to 2 and doubles each price from 100 to 200.
		Assert.Equal(new[] { 26, 32, 200 }, new[] { Controller.GetStrength(), Controller.GetSpeed(), Controller.GetStamina() });
		Assert.Equal(new[] { 2, 2, 2 }, new[] { Controller.GetStrengthPoints(), Controller.GetSpeedPoints(), Controller.GetStaminaPoints() });
		Assert.Equal(new[] { 200, 200, 200 }, new[] { Controller.GetStrengthUpgradePrice(), Controller.GetSpeedUpgradePrice(), Controller.GetStaminaUpgradePrice() });
	}

	[Fact]
	public void KillsCountPerTypeAndTotalLeavesNoneOut()
	{
		Controller.UpdateKills((int)Constants.EnemyType.kEnemyRooster, 2);
		Controller.UpdateKills((int)Constants.EnemyType.kEnemySnake, 1);
		// Kills for kEnemyNone are left out: the total is 3, which is rooster 2 plus snake 1, with
		// the 5 ignored.
		Controller.UpdateKills((int)Constants.EnemyType.kEnemyNone, 5);
		Assert.Equal(2, Controller.GetKills((int)Constants.EnemyType.kEnemyRooster));
		Assert.Equal(3, Controller.GetTotalKills());
	}

	[Fact]
	public void SpendingIsLeftOutOfTheLifetimeTotal()
	{
		Controller.UpdateCurrency(300);
		Controller.UpdateCurrency(-100);
		Assert.Equal(200, Controller.GetCurrency());
		// Spending lowers only the balance (300 - 100 = 200). The lifetime total keeps the 300
		// earned.
		Assert.Equal(300, Controller.GetTotalCurrency());
	}

	[Fact]
	public void AdventuresUnlockAndKeepTheirStars()
	{
		Assert.True(Controller.IsAdventureUnlocked(1));
		Assert.False(Controller.IsAdventureUnlocked(2));
		// A locked level reads 0 stars, while an unlocked level with no stars earned reads -1.
		// Menu shows both as "locked" or "no stars", because neither is above 0.
		Assert.Equal(0, Controller.GetLevelStars(2));
		Controller.UnlockAdventure(2);
		Assert.True(Controller.IsAdventureUnlocked(2));
		Assert.Equal(-1, Controller.GetLevelStars(2));
		Controller.SetAventureStars(2, 3);
		// Unlocking a level again keeps the 3 stars it already has.
		Controller.UnlockAdventure(2);
		Assert.Equal(3, Controller.GetLevelStars(2));
	}

	[Fact]
	public void RewardValueStepsUpToAThousand()
	{
		int[] steps = new int[6];
		for(int i = 0; i < steps.Length; i++)
		{
			Controller.UpdateRewardVideoValue();
			steps[i] = Controller.GetRewardVideoValue();
		}
		// The reward starts at 100 and goes to 200, then rises 200 per call up to 1000. The sixth
		// call stays at 1000.
		Assert.Equal(new[] { 200, 400, 600, 800, 1000, 1000 }, steps);
	}

	[Fact]
	public void AdventuresDataForALevelAndOutsideTheTwelve()
	{
		Controller.adventureNumber = 8;
		Constants.AdventuresData data = Controller.GetAdventuresData();
		Assert.Equal("Spider Hunter", data.Heading());
		Assert.Equal(3, data.KillCount()[0]);
		Assert.Equal(Constants.EnemyType.kEnemySpider, data.TargetType()[0]);
		Assert.Equal(800, data.BonusValue());
		// Level 13 is past the twelve: it gets an empty heading, a kill count of 0 and a
		// kEnemyNone target.
		Controller.adventureNumber = 13;
		data = Controller.GetAdventuresData();
		Assert.Equal(string.Empty, data.Heading());
		Assert.Equal(0, data.KillCount()[0]);
		Assert.Equal(Constants.EnemyType.kEnemyNone, data.TargetType()[0]);
	}
}

public class AdManagerTests {

	/// <summary>
	/// Swaps console output for a StringWriter while the action runs and returns what it printed
	/// (Debug.Log writes to the console). The finally restores the console even if the action
	/// throws.
	/// </summary>
	static string Log(System.Action action)
	{
		TextWriter console = System.Console.Out;
		StringWriter log = new StringWriter();
		System.Console.SetOut(log);
		try
		{
			action();
		} finally {
			System.Console.SetOut(console);
		}
		return log.ToString();
	}

	[Fact]
	public void StartingInterstitialShowsOnce()
	{
		Fresh.Install(RuntimePlatform.Android);
		string log = Log(Controller.Init);
		// Init must print exactly one starting interstitial line and then clear canPlayStartingAd.
		Assert.Single(log.Split('\n'), line => line.StartsWith("Ad Show Interstial"));
		Assert.False(Controller.canPlayStartingAd);
	}

	[Fact]
	public void ProBuildFetchesAndShowsNoInterstitial()
	{
		Fresh.Install(RuntimePlatform.Android);
		// This is set after Install, which resets it to false, and before Init, so Init sees a pro
		// build.
		Controller.isProVersion = true;
		string log = Log(delegate { Controller.Init(); AdManager.ShowInterstial(); });
		Assert.DoesNotContain("ad fetched", log);
		Assert.DoesNotContain("Ad Show", log);
	}

	[Fact]
	public void FinishedVideoPaysOnlyTheHandlerRegisteredLast()
	{
		Fresh.Install(RuntimePlatform.Android);
		Controller.Init();
		int first = 0, last = 0;
		// The stub ad reports its states before show returns, so the counts are final when
		// ShowRewardedVideo returns.
		AdManager.RegisterRewardVideoCompletion(delegate { first++; });
		AdManager.RegisterRewardVideoCompletion(delegate { last++; });
		Assert.True(AdManager.ShowRewardedVideo());
		Assert.Equal(0, first);
		Assert.Equal(1, last);
	}

	[Fact]
	public void OffTheDeviceVideoChecksAnswerTrue()
	{
		// On the desktop platform, both video checks answer true.
		Fresh.Install(RuntimePlatform.LinuxPlayer);
		Controller.Init();
		Assert.True(AdManager.IsRewardedVideoAvailable());
		Assert.True(AdManager.ShowRewardedVideo());
	}
}
