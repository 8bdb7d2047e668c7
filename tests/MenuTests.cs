/*
 * Tests menu actions by building a host from a list of click names, running further clicks by
 * name, and then checking the loaded scene, the visible panels, label text and the static
 * Controller state. Some tests change Controller directly between clicks, for example to unlock a
 * level or add coins, so that the same click takes a different path.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Each menu job through MenuClickHandler in the example host's Menu scene.
/// </summary>
public class MenuTests {

	[Fact]
	public void WildPlayLoadsTheGame()
	{
		Host host = Fresh.Host("WildPlayClicked");
		Assert.Equal("Game", host.scene);
		Assert.Equal(Constants.GameType.kGameTypeNormal, Controller.GetGameType());
	}

	[Fact]
	public void LevelButtonsShowLocksAndLoadOnlyUnlockedLevels()
	{
		Host host = Fresh.Host("AdventuresClicked");
		Assert.True(host.Shown("Adventures"));
		Assert.Equal("no stars", host.Text("LevelButton_1"));
		Assert.Equal("locked", host.Text("LevelButton_12"));
		// Level 12 is still locked, so this click must leave the Menu scene loaded.
		host.Run("LevelButtonClicked LevelButton_12");
		Assert.Equal("Menu", host.scene);
		Controller.UnlockAdventure(12);
		host.Run("LevelButtonClicked LevelButton_12");
		Assert.Equal("Game", host.scene);
		Assert.Equal(12, Controller.adventureNumber);
		Assert.Equal(Constants.GameType.kGameTypeAdventures, Controller.GetGameType());
	}

	[Fact]
	public void BattleButtonStartsABattleWithItsEnemy()
	{
		Host host = Fresh.Host("BattlesClicked");
		Assert.True(host.Shown("Battles"));
		host.Run("Battle2Clicked");
		Assert.Equal("Game", host.scene);
		Assert.Equal(Constants.GameType.kGameTypeBattles, Controller.GetGameType());
		Assert.Equal(Constants.EnemyType.kEnemyWarthog, Controller.GetBattleType());
	}

	[Fact]
	public void KillsPanelShowsEachTypeAndTheTotal()
	{
		Host host = Fresh.Host();
		Controller.UpdateKills((int)Constants.EnemyType.kEnemyFox, 2);
		Controller.UpdateKills((int)Constants.EnemyType.kEnemySnake, 1);
		host.Run("KillsClicked");
		Assert.Equal("2", host.Text("Fox"));
		Assert.Equal("1", host.Text("Snake"));
		// The total is the sum of the per-type counts, 2 plus 1.
		Assert.Equal("3", host.Text("Total"));
		host.Run("KillsBackClicked");
		Assert.False(host.Shown("Kills"));
	}

	[Fact]
	public void UpgradeSpendsItsPriceOrOpensThePopup()
	{
		Host host = Fresh.Host("UpgradesClicked", "SpeedUpgradeClicked");
		Assert.True(host.Shown("UpgradesPopup"));
		Assert.Equal(30, Controller.GetSpeed());
		// The popup is dismissed before coins are added so the next click can be checked with
		// enough coins to pay.
		host.Run("UpgradesPopupClicked");
		Controller.UpdateCurrency(150);
		// With enough coins the purchase goes through, and speed, level, next price and coins all
		// change together.
		host.Run("SpeedUpgradeClicked");
		Assert.False(host.Shown("UpgradesPopup"));
		Assert.Equal(32, Controller.GetSpeed());
		Assert.Equal("2", host.Text("Speed"));
		Assert.Equal("200", host.Text("SpeedPrice"));
		Assert.Equal("50", host.Text("Coins"));
	}

	[Fact]
	public void RewardedVideoPaysTheRewardValueAndStepsIt()
	{
		// Two rewarded videos are expected to pay 300 coins in all and leave the next reward at
		// 400.
		Host host = Fresh.Host("UpgradesClicked", "ShowRewardedVideo", "ShowRewardedVideo");
		Assert.Equal(300, Controller.GetCurrency());
		Assert.Equal(400, Controller.GetRewardVideoValue());
		Assert.Equal("300", host.Text("Coins"));
	}
}
