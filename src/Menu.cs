using UnityEngine;

/// <summary>
/// The main menu, the game's first scene. MenuClickHandler forwards each click here.
/// </summary>
public class Menu : MonoBehaviour {

	public GameObject		adventuresPanel;
	public GameObject		battlesPanel;
	public GameObject		killsPanel;
	public GameObject		upgradesPanel;
	public GameObject		upgradesPopup;
	// One per level, in level order; each shows its level's lock or stars.
	public UILabel[]		levelLabels;
	// One per enemy type, from kEnemySnake to kEnemyRooster.
	public UILabel[]		killsLabels;
	public UILabel			totalKillsLabel;
	public UILabel			strengthLabel;
	public UILabel			speedLabel;
	public UILabel			staminaLabel;
	public UILabel			strengthPriceLabel;
	public UILabel			speedPriceLabel;
	public UILabel			staminaPriceLabel;
	public UILabel			currencyLabel;

	// Use this for initialization
	void Start () {
		Controller.Init();
		// Set by the game's Upgrades button.
		if(Controller.shouldSwitchToUpgrades)
		{
			ShowUpgradesMenu(true);
		}
	}

	public void StartWildPlay()
	{
		Controller.SetGameType(Constants.GameType.kGameTypeNormal);
		Application.LoadLevel("Game");
	}

	public void ShowAdventuresMenu()
	{
		adventuresPanel.SetActive(true);
		for(int level = 1; level <= Controller.maxAdventures; level++)
		{
			int stars = Controller.GetLevelStars(level);
			if(!Controller.IsAdventureUnlocked(level))
			{
				levelLabels[level - 1].text = "locked";
			} else if(stars > 0) {
				levelLabels[level - 1].text = stars + " stars";
			} else {
				levelLabels[level - 1].text = "no stars";
			}
		}
	}

	public void HideAdventuresMenu()
	{
		adventuresPanel.SetActive(false);
	}

	/// <summary>
	/// A locked level, or 0 from a button name whose end does not parse, loads nothing.
	/// </summary>
	public void LoadAdventure(int level)
	{
		if(level >= 1 && level <= Controller.maxAdventures && Controller.IsAdventureUnlocked(level))
		{
			Controller.adventureNumber = level;
			Controller.SetGameType(Constants.GameType.kGameTypeAdventures);
			Application.LoadLevel("Game");
		}
	}

	public void ShowBattlesMenu()
	{
		battlesPanel.SetActive(true);
	}

	public void HideBattlesMenu()
	{
		battlesPanel.SetActive(false);
	}

	public void StartBattle(Constants.EnemyType type)
	{
		Controller.SetBattleType(type);
		Controller.SetGameType(Constants.GameType.kGameTypeBattles);
		Application.LoadLevel("Game");
	}

	public void ShowKillsMenu()
	{
		killsPanel.SetActive(true);
		for(int i = (int)Constants.EnemyType.kEnemySnake; i <= (int)Constants.EnemyType.kEnemyRooster; i++)
		{
			killsLabels[i - (int)Constants.EnemyType.kEnemySnake].text = Controller.GetKills(i).ToString();
		}
		totalKillsLabel.text = Controller.GetTotalKills().ToString();
	}

	public void HideKillsMenu()
	{
		killsPanel.SetActive(false);
	}

	/// <summary>
	/// fromGame is true when the game's Upgrades button asked for this panel; it clears that
	/// request.
	/// </summary>
	public void ShowUpgradesMenu(bool fromGame)
	{
		if(fromGame)
		{
			Controller.shouldSwitchToUpgrades = false;
		}
		upgradesPanel.SetActive(true);
		ShowUpgradeValues();
	}

	public void HideUpgradesMenu()
	{
		upgradesPanel.SetActive(false);
	}

	public void UpgradeStength()
	{
		Upgrade(Controller.GetStrengthUpgradePrice(), Controller.UpdateStrength);
	}

	public void UpgradeSpeed()
	{
		Upgrade(Controller.GetSpeedUpgradePrice(), Controller.UpdateSpeed);
	}

	public void UpgradeStamina()
	{
		Upgrade(Controller.GetStaminaUpgradePrice(), Controller.UpdateStamina);
	}

	public void HideUpgradesPopup()
	{
		upgradesPopup.SetActive(false);
	}

	/// <summary>
	/// Only the handler registered last is paid, so one finished video pays once.
	/// </summary>
	public void ShowRewardedVideo()
	{
		AdManager.RegisterRewardVideoCompletion(RewardedVideoCompleted);
		AdManager.ShowRewardedVideo();
	}

	void RewardedVideoCompleted()
	{
		Controller.UpdateCurrency(Controller.GetRewardVideoValue());
		Controller.UpdateRewardVideoValue();
		ShowUpgradeValues();
	}

	/// <summary>
	/// Without enough coins the popup opens and nothing changes. The raise doubles the price.
	/// </summary>
	void Upgrade(int price, System.Action raise)
	{
		if(Controller.GetCurrency() >= price)
		{
			Controller.UpdateCurrency(-price);
			raise();
			ShowUpgradeValues();
		} else {
			upgradesPopup.SetActive(true);
		}
	}

	void ShowUpgradeValues()
	{
		strengthLabel.text = Controller.GetStrengthPoints().ToString();
		speedLabel.text = Controller.GetSpeedPoints().ToString();
		staminaLabel.text = Controller.GetStaminaPoints().ToString();
		strengthPriceLabel.text = Controller.GetStrengthUpgradePrice().ToString();
		speedPriceLabel.text = Controller.GetSpeedUpgradePrice().ToString();
		staminaPriceLabel.text = Controller.GetStaminaUpgradePrice().ToString();
		currencyLabel.text = Controller.GetCurrency().ToString();
	}
}
