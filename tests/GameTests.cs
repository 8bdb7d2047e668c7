/*
 * Drives whole runs through the example host. Fresh.Host installs as Android, loads the Menu scene
 * and replays clicks and "wait N" lines. Each test then reads the shared GameController and the
 * host's named objects. Every Game scene load makes a new controller whose Awake replaces the
 * shared one, so Game always reads the current run.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Each gameplay job through GameplayClickHandler in the example host's Game scene.
/// </summary>
public class GameTests {

	/// <summary>
	/// Read anew on each use, because a restart or next adventure replaces the controller.
	/// </summary>
	static GameController Game
	{
		get { return GameController.SharedController(); }
	}

	[Fact]
	public void AttackKillsTheNearestOfTheBattlesEnemiesAndEndsTheRun()
	{
		// A rooster battle spawns three roosters.
		Host host = Fresh.Host("BattlesClicked", "Battle1Clicked");
		Assert.Equal(3, Game.enemies.Count);
		Assert.All(Game.enemies, enemy => Assert.Equal(Constants.EnemyType.kEnemyRooster, enemy.type));
		for(int i = 0; i < 3; i++)
		{
			// Places the roosters at x 10, 9 and 8. The test expects index 2, at x 8, to be hit
			// first, leaving index 1 alive.
			Game.enemies[i].transform.localPosition = new Vector3(10 - i, 0, 0);
		}
		host.Run("AttackClicked");
		Assert.Equal(Constants.EnemyState.kEnemyDead, Game.enemies[2].state);
		Assert.False(Game.enemies[2].gameObject.activeSelf);
		Assert.NotEqual(Constants.EnemyState.kEnemyDead, Game.enemies[1].state);
		// Each attack kills one rooster. After the third kill, EnemyKilled finds none alive and
		// calls EndGame(true). A battle is not an adventure, so the game-over panel opens and the
		// ended state makes CanInteract false.
		host.Run("AttackClicked");
		host.Run("AttackClicked");
		Assert.Equal(3, Controller.GetKills((int)Constants.EnemyType.kEnemyRooster));
		Assert.False(Game.CanInteract);
		Assert.True(host.Shown("GameOverPanel"));
	}

	[Fact]
	public void PauseStopsTheClockAndResumeRestartsIt()
	{
		Host host = Fresh.Host("WildPlayClicked", "ResumeClicked");
		Assert.Equal(Constants.GameState.kGameStateStarted, Game.gameState);
		host.Run("PauseClicked");
		// Pausing sets timeScale to 0, so the 2 seconds add no time and timeLeft stays at 100. The
		// attack leaves all nine wild enemies alive, one per type from kEnemySnake to
		// kEnemyRooster.
		host.Run("wait 2");
		host.Run("AttackClicked");
		Assert.Equal(Constants.GameState.kGameStatePaused, Game.gameState);
		Assert.True(host.Shown("PausePanel"));
		Assert.Equal(100f, Game.timeLeft);
		Assert.Equal(9, Game.enemies.FindAll(enemy => enemy.state != Constants.EnemyState.kEnemyDead).Count);
		host.Run("ResumeClicked");
		host.Run("wait 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(host.Shown("PausePanel"));
		// One second at timeScale 1 takes 100 down to about 99.
		Assert.InRange(Game.timeLeft, 98.9f, 99.1f);
	}

	[Fact]
	public void HomeRestartAndUpgradesLeaveTheRun()
	{
		// Restarting from pause still runs at timeScale 1, because RestartPressed resets it before
		// the reload.
		Host host = Fresh.Host("WildPlayClicked", "PauseClicked", "RestartClicked");
		Assert.Equal("Game", host.scene);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(Constants.GameState.kGameStateStarted, Game.gameState);
		host.Run("HomeClicked");
		Assert.Equal("Menu", host.scene);
		host.Run("WildPlayClicked");
		// UpgradesPressed sets the flag and goes home. Menu.Start then opens the upgrades panel
		// through ShowUpgradesMenu(true), which clears the flag.
		host.Run("UpgradesClicked");
		Assert.Equal("Menu", host.scene);
		Assert.True(host.Shown("Upgrades"));
		Assert.False(Controller.shouldSwitchToUpgrades);
	}

	[Fact]
	public void CompletedAdventurePaysUnlocksAndPlaysOn()
	{
		// Before Play the state is NotStarted, so Update does not count down and the 2-second wait
		// leaves timeLeft at 100. The start panel shows no stars, Home or Restart.
		Host host = Fresh.Host("AdventuresClicked", "LevelButtonClicked LevelButton_1", "AttackClicked", "wait 2");
		Assert.True(host.Shown("Heading"));
		Assert.False(host.Shown("Star1") || host.Shown("Home") || host.Shown("Restart"));
		Assert.Equal("The Hunt Begins", host.Text("Heading"));
		Assert.Equal(Constants.GameState.kGameStateNotStarted, Game.gameState);
		Assert.Equal(100f, Game.timeLeft);
		host.Run("AdventuresPlayClicked");
		Assert.False(host.Shown("AdventuresPanel"));
		// Two kills finish level 1 with 100 seconds left. That is more than two thirds of 100, so
		// it earns 3 stars, unlocks level 2 and pays a 200 bonus from a balance of zero.
		host.Run("AttackClicked");
		host.Run("AttackClicked");
		Assert.True(host.Shown("AdventuresPanel"));
		Assert.True(host.Shown("Play") && host.Shown("Home") && host.Shown("Star3"));
		Assert.Equal("Star", host.Find("Star3").GetComponent<UISprite>().spriteName);
		Assert.Equal(3, Controller.GetLevelStars(1));
		Assert.True(Controller.IsAdventureUnlocked(2));
		Assert.Equal(200, Controller.GetCurrency());
		// Once the adventure is completed, Play raises adventureNumber to 2 and reloads Game.
		host.Run("AdventuresPlayClicked");
		Assert.Equal("Game", host.scene);
		Assert.Equal(2, Controller.adventureNumber);
		Assert.Equal("Adventure 2", host.Text("Title"));
	}

	[Theory]
	[InlineData(34, 2)]
	[InlineData(67, 1)]
	public void StarsFallWithTheTimeTaken(int seconds, int stars)
	{
		// With 100 seconds, 34 taken leaves about 66. That is not above 66.7 but is above 33.3, so
		// 2 stars. 67 taken leaves about 33, which gives 1 star.
		Host host = Fresh.Host("AdventuresClicked", "LevelButtonClicked LevelButton_1", "AdventuresPlayClicked", "wait " + seconds, "AttackClicked", "AttackClicked");
		Assert.Equal(stars, Controller.GetLevelStars(1));
		Assert.Equal("Star_Background", host.Find("Star3").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void AdventureWhoseTimeRunsOutFails()
	{
		// After 101 seconds, timeLeft is clamped to 0 and EndGame(false) shows the failed panel:
		// Restart but no Play, no stars, no unlock and no bonus.
		Host host = Fresh.Host("AdventuresClicked", "LevelButtonClicked LevelButton_1", "AdventuresPlayClicked", "AttackClicked", "wait 101");
		Assert.False(Game.CanInteract);
		Assert.True(host.Shown("AdventuresPanel") && host.Shown("Restart"));
		Assert.False(host.Shown("Play"));
		Assert.Equal("Star_Background", host.Find("Star1").GetComponent<UISprite>().spriteName);
		Assert.False(Controller.IsAdventureUnlocked(2));
		Assert.Equal(0, Controller.GetCurrency());
		// Initializing the same panel as completed with 3 stars shows Play and filled stars. So
		// the failed look comes only from the type and stars passed in.
		Game.adventuresPanel.Init(Constants.AdventuresPanelType.kAdventuresPanelCompleted, "", "", "", 3);
		Assert.True(host.Shown("Play"));
		Assert.Equal("Star", host.Find("Star1").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void LastAdventureCompletedGoesToTheMenu()
	{
		Host host = Fresh.Host();
		// LoadAdventure loads only unlocked levels, so level 12 is unlocked first.
		Controller.UnlockAdventure(12);
		foreach(string line in new[] { "LevelButtonClicked LevelButton_12", "AdventuresPlayClicked", "AttackClicked", "AttackClicked", "AdventuresPlayClicked" })
		{
			host.Run(line);
		}
		// Level 12 is the last, so Play after completing it returns to the menu instead of loading
		// a next adventure.
		Assert.True(Controller.GetLevelStars(12) > 0);
		Assert.Equal("Menu", host.scene);
	}

	[Fact]
	public void RainFallsOnTheSixthStartAndNotBefore()
	{
		// The first start plus four restarts makes five runs, none with rain. The sixth run shows
		// one of the two rains.
		Host host = Fresh.Host("WildPlayClicked", "RestartClicked", "RestartClicked", "RestartClicked", "RestartClicked");
		Assert.False(host.Shown("LightRain") || host.Shown("HeavyRain"));
		host.Run("RestartClicked");
		Assert.True(host.Shown("LightRain") || host.Shown("HeavyRain"));
	}

	[Fact]
	public void CameraSwitchesViewsOnlyAfterTheIntroMove()
	{
		// During the intro move, SwitchCamera returns at once, and SmoothFollow stays off until
		// the move ends.
		Host host = Fresh.Host("WildPlayClicked", "CameraClicked");
		Transform camera = host.Find("Main Camera").transform;
		Assert.False(camera.GetComponent<SmoothFollow>().enabled);
		host.Run("wait 1.1");
		Assert.True(camera.GetComponent<SmoothFollow>().enabled);
		Assert.Equal(new Vector3(0, 4, -8), camera.localPosition);
		host.Run("CameraClicked");
		host.Run("wait 1.1");
		// Each tween lasts 1 second and lands exactly on its target once done, so the 1.1-second
		// waits give exact positions. The first switch goes to the top view and the second goes
		// back.
		Assert.Equal(new Vector3(0, 20, 0), camera.localPosition);
		Assert.Equal(new Vector3(90, 0, 0), camera.localEulerAngles);
		host.Run("CameraClicked");
		host.Run("wait 1.1");
		Assert.Equal(new Vector3(0, 4, -8), camera.localPosition);
		Assert.Equal(new Vector3(15, 0, 0), camera.localEulerAngles);
	}
}
