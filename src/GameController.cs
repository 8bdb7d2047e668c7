using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs one hunt in the game scene: spawns the run's enemies, counts its time down, records the
/// kills and ends the run when every enemy is dead or the time is up.
/// </summary>
public class GameController : MonoBehaviour {

	public Player			player;
	public AdventuresPanel	adventuresPanel;
	public GameObject		pausePanel;
	public GameObject		gameOverPanel;
	// One per enemy type, found by its type.
	public Enemy[]			enemyPrefabs;

	public Constants.GameState	gameState;
	public float				timeLeft;
	public List<Enemy>			enemies = new List<Enemy>();

	private static GameController sharedController;
	private bool isAdventureCompleted;

	public static GameController SharedController()
	{
		return sharedController;
	}

	void Awake () {
		sharedController = this;
	}

	// Use this for initialization
	void Start () {
		timeLeft = Controller.GetGameTime();
		if(Controller.GetGameType() == Constants.GameType.kGameTypeAdventures)
		{
			// An adventure waits for the Play button of its start panel.
			Constants.AdventuresData data = Controller.GetAdventuresData();
			SpawnEnemies(data.TargetType()[0], data.KillCount()[0]);
			ShowAdventuresPanel(Constants.AdventuresPanelType.kAdventuresPanelStart, 0);
		} else {
			if(Controller.GetGameType() == Constants.GameType.kGameTypeBattles)
			{
				SpawnEnemies(Controller.GetBattleType(), Controller.battleEnemyCount);
			} else {
				for(int i = (int)Constants.EnemyType.kEnemySnake; i <= (int)Constants.EnemyType.kEnemyRooster; i++)
				{
					SpawnEnemies((Constants.EnemyType)i, 1);
				}
			}
			gameState = Constants.GameState.kGameStateStarted;
		}
	}

	// Update is called once per frame
	void Update () {
		if(gameState == Constants.GameState.kGameStateStarted)
		{
			timeLeft -= Time.deltaTime;
			if(timeLeft <= 0)
			{
				timeLeft = 0;
				EndGame(false);
			}
		}
	}

	public bool HasGameStarted
	{
		get
		{
			return gameState == Constants.GameState.kGameStateStarted || gameState == Constants.GameState.kGameStatePaused;
		}
	}

	public bool CanInteract
	{
		get
		{
			return gameState == Constants.GameState.kGameStateStarted;
		}
	}

	public void EnemyKilled(Enemy enemy)
	{
		Controller.UpdateKills((int)enemy.type, 1);
		foreach(Enemy other in enemies)
		{
			if(other.state != Constants.EnemyState.kEnemyDead)
			{
				return;
			}
		}
		EndGame(true);
	}

	public void PauseGame(bool pause)
	{
		if(pause)
		{
			gameState = Constants.GameState.kGameStatePaused;
			Time.timeScale = 0;
		} else {
			gameState = Constants.GameState.kGameStateStarted;
			Time.timeScale = 1;
		}
		pausePanel.SetActive(pause);
	}

	public void HomePressed()
	{
		Time.timeScale = 1;
		Application.LoadLevel("Menu");
	}

	public void RestartPressed()
	{
		Time.timeScale = 1;
		Application.LoadLevel("Game");
	}

	/// <summary>
	/// Menu opens its upgrades panel when it finds the flag set.
	/// </summary>
	public void UpgradesPressed()
	{
		Controller.shouldSwitchToUpgrades = true;
		HomePressed();
	}

	/// <summary>
	/// Starts the run from the start panel, or goes on to the next adventure from the completed
	/// panel, and to the menu after the last.
	/// </summary>
	public void AdventuresPlayClicked()
	{
		if(gameState == Constants.GameState.kGameStateNotStarted)
		{
			adventuresPanel.gameObject.SetActive(false);
			gameState = Constants.GameState.kGameStateStarted;
		} else if(isAdventureCompleted) {
			if(Controller.adventureNumber < Controller.maxAdventures)
			{
				Controller.adventureNumber += 1;
				Application.LoadLevel("Game");
			} else {
				Application.LoadLevel("Menu");
			}
		}
	}

	void SpawnEnemies(Constants.EnemyType type, int count)
	{
		foreach(Enemy prefab in enemyPrefabs)
		{
			if(prefab.type == type)
			{
				for(int i = 0; i < count; i++)
				{
					Enemy enemy = Instantiate(prefab);
					enemy.transform.localPosition = new Vector3(Random.Range(-50f, 50f), 0, Random.Range(-50f, 50f));
					enemies.Add(enemy);
				}
			}
		}
	}

	/// <summary>
	/// A completed adventure earns 3 stars with more than two thirds of its time left, 2 with more
	/// than a third, else 1; it unlocks the next level and pays its bonus.
	/// </summary>
	void EndGame(bool allKilled)
	{
		gameState = Constants.GameState.kGameStateEnded;
		if(Controller.GetGameType() != Constants.GameType.kGameTypeAdventures)
		{
			gameOverPanel.SetActive(true);
		} else if(allKilled) {
			int stars = 1;
			if(timeLeft > Controller.GetGameTime() * 2f / 3f)
			{
				stars = 3;
			} else if(timeLeft > Controller.GetGameTime() / 3f) {
				stars = 2;
			}
			isAdventureCompleted = true;
			Controller.SetAventureStars(Controller.adventureNumber, stars);
			Controller.UnlockAdventure(Controller.adventureNumber + 1);
			Controller.UpdateCurrency(Controller.GetAdventuresData().BonusValue());
			ShowAdventuresPanel(Constants.AdventuresPanelType.kAdventuresPanelCompleted, stars);
		} else {
			ShowAdventuresPanel(Constants.AdventuresPanelType.kAdventuresPanelFailed, 0);
		}
	}

	void ShowAdventuresPanel(Constants.AdventuresPanelType type, int stars)
	{
		Constants.AdventuresData data = Controller.GetAdventuresData();
		adventuresPanel.Init(type, "Adventure " + Controller.adventureNumber, data.Heading(), data.Description(), stars);
	}
}
